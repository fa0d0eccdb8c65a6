/*
 * Builds the cell template for the order's cart list. Each cell shows one goods row bound by
 * property name to the item's name, spec, brand, price, quantity, unit and amount, and offers two
 * ways to remove the row. Both the context menu item and the delete button carry the row's Guid,
 * so the page's delete handlers can tell which item was chosen. Quantity edits flow back through a
 * two-way binding and also raise Entry_TextChanged.
 */
using Business;
using Frame;
using Frame.Helper;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Stock
{
	public partial class OrderSelectGoodsView : BaseContentPage
	{
		public DataTemplate LoadDataTemplate()
		{

			#region   DataTemplate

			// The factory runs for each cell the list creates, so every cell gets its own controls
			// and handler subscriptions.
			DataTemplate lv_info = new DataTemplate(() =>
			{
				var swipeAction = new MenuItem() { StyleId = "MenuItem_删除商品行", Text = "删除商品行" };
				// The Guid becomes the menu item's CommandParameter, which the clicked handler can
				// read to find the row to delete.
				swipeAction.SetBinding(MenuItem.CommandParameterProperty, new Binding("Guid"));
				swipeAction.Clicked += MenuItem_删除商品行_Clicked;

				var row1_L1 = new Label() { FontSize = 12 };
				row1_L1.SetBinding(Label.TextProperty, "品名");
				row1_L1.LineBreakMode = LineBreakMode.TailTruncation;
				row1_L1.FontAttributes = FontAttributes.Bold;

				var row1_L2 = new Label() { FontSize = 12 };
				// The format wraps the value in parentheses, so a spec of 500g shows as (500g).
				row1_L2.SetBinding(Label.TextProperty, new Binding("规格", stringFormat: "({0})"));
				row1_L2.LineBreakMode = LineBreakMode.TailTruncation;

				var row1_L3 = new Label() { FontSize = 12 };
				row1_L3.SetBinding(Label.TextProperty, new Binding("品牌", stringFormat: "({0})"));
				row1_L3.LineBreakMode = LineBreakMode.TailTruncation;


				var row1 = new StackLayout();
				row1.Orientation = StackOrientation.Horizontal;
				row1.Children.Add(row1_L1);
				row1.Children.Add(row1_L2);
				row1.Children.Add(row1_L3);

				var row2_l1 = new Label();
				// The 0.#### format keeps up to four decimals and drops trailing zeros, so a price
				// of 12.5000 shows as 12.5.
				row2_l1.SetBinding(Label.TextProperty, new Binding("售价", stringFormat: "售价: {0:0.####}  *"));
				row2_l1.FontSize = 12;
				row2_l1.VerticalOptions = LayoutOptions.CenterAndExpand;


				var row2_l2 = new Entry();
				// Typed quantities are written back to the item through the converter_Decimal
				// resource with parameter 4, which must be registered in application resources
				// before any cell is built.
				row2_l2.SetBinding(Entry.TextProperty, new Binding("数量", BindingMode.TwoWay, converter: (IValueConverter)Application.Current.Resources["converter_Decimal"], converterParameter: "4"));
				row2_l2.VerticalOptions = LayoutOptions.CenterAndExpand;
				row2_l2.Keyboard = Keyboard.Numeric;
				row2_l2.WidthRequest = 60;
				row2_l2.HorizontalTextAlignment = TextAlignment.Center;
				row2_l2.FontSize = 12;
				row2_l2.TextChanged += Entry_TextChanged;

				var row2_l3 = new Label();
				row2_l3.SetBinding(Label.TextProperty, new Binding("单位", stringFormat: "({0})"));
				row2_l3.VerticalOptions = LayoutOptions.CenterAndExpand;
				row2_l3.FontSize = 12;

				var row2_l4 = new Label();
				// The 0.## format keeps at most two decimals, so an amount of 25.50 shows as =
				// 25.5元.
				row2_l4.SetBinding(Label.TextProperty, new Binding("订单金额", stringFormat: " = {0:0.##}元"));
				row2_l4.VerticalOptions = LayoutOptions.CenterAndExpand;
				row2_l4.FontSize = 12;

				var row2 = new StackLayout();
				row2.Orientation = StackOrientation.Horizontal;
				row2.Children.Add(row2_l1);
				row2.Children.Add(row2_l2);
				row2.Children.Add(row2_l3);
				row2.Children.Add(row2_l4);
				// Zero spacing keeps price, quantity, unit and amount packed together on one line.
				row2.Spacing = 0;


				var delbtn = new ListViewDeleteBtn();
				delbtn.HorizontalOptions = LayoutOptions.EndAndExpand;
				delbtn.click += ListViewDeleteBtn_click;
				delbtn.SetBinding(ListViewDeleteBtn.GuidProperty, new Binding("Guid"));
				delbtn.HeightRequest = 25;
				delbtn.WidthRequest = 25;
				delbtn.Margin = new Thickness(0, 10, 0, 0);
				delbtn.VerticalOptions = LayoutOptions.CenterAndExpand;

				var sl_out = new StackLayout();
				// Column 1 is the 30-unit column, and spanning both rows puts the delete button at
				// the right across the cell's full height.
				Grid.SetColumn(sl_out, 1);
				Grid.SetRowSpan(sl_out, 2);
				sl_out.Children.Add(delbtn);


				var grid = new Grid();
				// Fixed row heights of 20 and 37 plus padding of 10 above and below give each cell
				// a height of 77.
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Absolute) });
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(37, GridUnitType.Absolute) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Absolute) });
				grid.Padding = 10;
				grid.Children.Add(row1, 0, 0);
				grid.Children.Add(row2, 0, 1);
				// This call passes no position, so the Column and RowSpan values set on sl_out
				// earlier decide where it is placed.
				grid.Children.Add(sl_out);


				var viewcell = new ViewCell();
				viewcell.ContextActions.Add(swipeAction);
				viewcell.View = grid;


				return viewcell;
			});
			return lv_info;
			#endregion

		}
	}
}
