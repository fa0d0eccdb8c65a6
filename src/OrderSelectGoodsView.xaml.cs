/*
 * Builds an order goods-picking page entirely in code: a search bar with a category button, a
 * goods list, a hidden cart panel with a dimming overlay, and a bottom bar with the cart button,
 * the total and a confirm button. One OrderSelectGoodsViewModel is also the binding context, so
 * bound names such as Goods, ZhangOutOrders and dec总金额 resolve against it. Most event handlers
 * forward to that view model, while the cart panel is shown and hidden by the page itself.
 * InitializeComponent must run first in the constructor, since it creates every control field used
 * afterwards.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Frame.Model;
using Business;

namespace Stock
{    
    public partial class OrderSelectGoodsView : Frame.BaseContentPage
    {
        private readonly OrderSelectGoodsViewModel ViewModel = new OrderSelectGoodsViewModel();
        private OrderSelectGoodsView thislayout;
        private RelativeLayout backlayout;
        private Frame.SearchView searchView;
        private ScrollView goodstypeScroll;
        private StackLayout GoodsTypeLayout;
        private ListView lv_Goods;
        private StackLayout goodslayout;
        private Label txt_尚无;
        private ListView goodslist;
        private StackLayout transLayout;
        private Button btn_购物车;
        private BoxView animations;
        private Frame.TopTitleButtonView TopTitleBtnView;

        public OrderSelectGoodsView()
        {
            InitializeComponent();
            // The category column starts hidden, and the separator beside it follows its
            // visibility through two data triggers.
            goodstypeScroll.IsVisible = false;
            BindingContext = ViewModel;
        }

        private void Button_Clicked(object sender, System.EventArgs e)
        {
            ViewModel.切换分类(goodstypeScroll, GoodsTypeLayout);
        }

        private void SearchView_TextChanged(object sender, TextChangedEventArgs e)
        {
            ViewModel.SearchTextChanged(e.NewTextValue);
        }

        private void Lv_Goods_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            ViewModel.GoodsAppearing(e.Item);
        }

        private void lv_Goods_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (!(e.SelectedItem is GoodsInfo goods)) return;
            ViewModel.AddGoods(goods);
            // Clearing the selection lets the same goods row be tapped again to add it once more,
            // because ItemSelected fires only when the selection changes.
            lv_Goods.SelectedItem = null;
        }

        private void TransLayout_Click(object sender, System.EventArgs e)
        {
            goodslayout.IsVisible = transLayout.IsVisible = goodslist.IsVisible = false;
        }

        private void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            // All three are set from the panel's current state, so each press of the cart button
            // toggles them together.
            goodslayout.IsVisible = transLayout.IsVisible = goodslist.IsVisible = !goodslayout.IsVisible;
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            ViewModel.重新计算();
        }

        private void MenuItem_删除商品行_Clicked(object sender, System.EventArgs e)
        {
            // The menu item's CommandParameter must hold a Guid, or the cast throws.
            ViewModel.Delete((System.Guid)((MenuItem)sender).CommandParameter);
        }

        private void ListViewDeleteBtn_click(System.Guid guid)
        {
            ViewModel.Delete(guid);
        }

        /// <summary>Makes the goods row.</summary>
        private class GoodsTemplateLoader
        {
            public OrderSelectGoodsView root;

            public object LoadDataTemplate()
            {
                var name = new Label { TextColor = Color.Black };
                name.SetBinding(Label.TextProperty, new Binding("goodsname"));
                var spec = new Label { TextColor = Color.Gray };
                spec.SetBinding(Label.TextProperty, new Binding("规格", stringFormat: "规格:{0}"));
                var price = new Label { TextColor = Color.Red };
                // For example, a price of 12.5 shows as 售价:12.5, 12 as 售价:12, and 3.456 as
                // 售价:3.46.
                price.SetBinding(Label.TextProperty, new Binding("price", stringFormat: "售价:{0:0.##}"));
                return new ViewCell { View = new StackLayout { Margin = new Thickness(15, 0), Children = { name, spec, price } } };
            }
        }

        /// <summary>Makes the cart row from the page's LoadDataTemplate.</summary>
        private class CartTemplateLoader
        {
            public OrderSelectGoodsView root;

            public object LoadDataTemplate()
            {
                // CreateContent runs once for each cart row, building that row from the template
                // the page's LoadDataTemplate returns.
                return root.LoadDataTemplate().CreateContent();
            }
        }

        private static T GetAppResource<T>(string key)
        {
            // A missing key or a value of another type throws, so every resource key used in
            // InitializeComponent must be in the application's resources.
            return (T)Application.Current.Resources[key];
        }

        /// <summary>
        /// The main grid's rows are 45, star, 260 and 60 units tall. The goods panel spans rows 1
        /// and 2, so the cart panel in row 2 covers its lower part, and the overlay spans rows 0
        /// and 1. The content starts 40 units down, leaving room for the 40-unit title bar, which
        /// its triggers stretch to full height while a dialog or query shows.
        /// </summary>
        private void InitializeComponent()
        {
            thislayout = this;

            Resources = new ResourceDictionary();
            Resources.Add(new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = 14d } }
            });
            var goodsTemplateLoader = new GoodsTemplateLoader { root = this };
            var goodsTemplate = new DataTemplate(goodsTemplateLoader.LoadDataTemplate);
            Resources.Add("Goods_ListTemplate", goodsTemplate);

            var rootLayout = new RelativeLayout();

            backlayout = new RelativeLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var mainGrid = new Grid { RowSpacing = 0, Padding = new Thickness(5) };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(260) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });

            // Search bar
            var searchBar = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetRow(searchBar, 0);
            var btnCategory = new Button
            {
                Text = "按分类",
                BackgroundColor = GetAppResource<Color>("BackGroudBlueColor"),
                FontSize = 14,
                BorderRadius = 1,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 40,
                WidthRequest = 80
            };
            btnCategory.Clicked += Button_Clicked;
            searchBar.Children.Add(btnCategory);
            searchView = new Frame.SearchView();
            searchView.SetBinding(Frame.SearchView.SearchCommandProperty, "RefreshGoods_Command");
            searchView.SetBinding(Frame.SearchView.TextValueProperty, "pinYiMa", BindingMode.TwoWay);
            searchView.HorizontalOptions = LayoutOptions.FillAndExpand;
            searchView.TextChanged += SearchView_TextChanged;
            searchBar.Children.Add(searchView);
            mainGrid.Children.Add(searchBar);

            // Categories and goods
            var goodsPanel = new StackLayout { Orientation = StackOrientation.Vertical };
            Grid.SetRow(goodsPanel, 1);
            Grid.SetRowSpan(goodsPanel, 2);
            var goodsRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            goodstypeScroll = new ScrollView
            {
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            GoodsTypeLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 1,
                BackgroundColor = Color.LightGray,
                WidthRequest = 150
            };
            goodstypeScroll.Content = GoodsTypeLayout;
            goodsRow.Children.Add(goodstypeScroll);
            var typeSeparator = new BoxView
            {
                Color = Color.LightGray,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 1
            };
            typeSeparator.Triggers.Add(new DataTrigger(typeof(BoxView))
            {
                Binding = new Binding("IsVisible", source: goodstypeScroll),
                Value = "True",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = true } }
            });
            typeSeparator.Triggers.Add(new DataTrigger(typeof(BoxView))
            {
                Binding = new Binding("IsVisible", source: goodstypeScroll),
                Value = "False",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = false } }
            });
            goodsRow.Children.Add(typeSeparator);
            lv_Goods = new ListView
            {
                RowHeight = 150,
                Margin = new Thickness(0, 10, 0, 10)
            };
            Grid.SetRow(lv_Goods, 1);
            lv_Goods.ItemAppearing += Lv_Goods_ItemAppearing;
            lv_Goods.ItemSelected += lv_Goods_ItemSelected;
            lv_Goods.SetBinding(ListView.ItemsSourceProperty, "Goods");
            lv_Goods.ItemTemplate = (DataTemplate)Resources["Goods_ListTemplate"];
            goodsRow.Children.Add(lv_Goods);
            goodsPanel.Children.Add(goodsRow);
            mainGrid.Children.Add(goodsPanel);

            // Cart panel
            goodslayout = new StackLayout
            {
                BackgroundColor = GetAppResource<Color>("BackGroudBlueColor"),
                Padding = new Thickness(5, 10, 5, 0),
                IsVisible = false
            };
            Grid.SetRow(goodslayout, 2);
            var cartPanel = new StackLayout
            {
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            txt_尚无 = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 10, 0, 0),
                Text = "尚无添加商品",
                FontSize = 14
            };
            txt_尚无.SetBinding(VisualElement.IsVisibleProperty, new Binding("goodsCount",
                converter: GetAppResource<IValueConverter>("boolToCountConverter"),
                converterParameter: "goodsCount"));
            cartPanel.Children.Add(txt_尚无);
            goodslist = new ListView
            {
                HeightRequest = 250,
                MinimumHeightRequest = 250,
                IsVisible = false,
                RowHeight = 65
            };
            goodslist.SetBinding(ListView.ItemsSourceProperty, "ZhangOutOrders");
            var cartTemplateLoader = new CartTemplateLoader { root = this };
            var cartTemplate = new DataTemplate(cartTemplateLoader.LoadDataTemplate);
            goodslist.ItemTemplate = cartTemplate;
            cartPanel.Children.Add(goodslist);
            goodslayout.Children.Add(cartPanel);
            mainGrid.Children.Add(goodslayout);

            // Overlay that closes the cart panel
            transLayout = new StackLayout
            {
                BackgroundColor = GetAppResource<Color>("TransparentBackColor"),
                IsVisible = false
            };
            Grid.SetRowSpan(transLayout, 2);
            Grid.SetRow(transLayout, 0);
            var transTap = new TapGestureRecognizer();
            transTap.Tapped += TransLayout_Click;
            transLayout.GestureRecognizers.Add(transTap);
            mainGrid.Children.Add(transLayout);

            // Bottom bar
            var bottomBar = new Grid { HeightRequest = 50 };
            Grid.SetRow(bottomBar, 3);
            bottomBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bottomBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bottomBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bottomBar.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            bottomBar.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            var bottomLine = new BoxView
            {
                Color = Color.LightGray,
                HeightRequest = 1,
                Margin = new Thickness(5, 0, 5, 0)
            };
            Grid.SetRow(bottomLine, 0);
            Grid.SetColumnSpan(bottomLine, 3);
            bottomBar.Children.Add(bottomLine);
            btn_购物车 = new Button
            {
                FontSize = 15,
                BackgroundColor = GetAppResource<Color>("BackGroudBlueColor"),
                BorderRadius = 0,
                WidthRequest = 110,
                Margin = new Thickness(5, 0, 0, 0),
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 46
            };
            btn_购物车.SetBinding(Button.TextProperty, "str购物车标题");
            Grid.SetColumn(btn_购物车, 0);
            Grid.SetRow(btn_购物车, 1);
            btn_购物车.Clicked += TapGestureRecognizer_Tapped;
            bottomBar.Children.Add(btn_购物车);
            var lblTotal = new Label
            {
                Margin = new Thickness(10, 0, 0, 0),
                FontSize = 13,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(lblTotal, 1);
            Grid.SetRow(lblTotal, 1);
            lblTotal.SetBinding(Label.TextProperty, "dec总金额", stringFormat: "总金额:{0:0.##}");
            bottomBar.Children.Add(lblTotal);
            var btnConfirm = new Button
            {
                BackgroundColor = GetAppResource<Color>("CheckedOrangeColor"),
                Text = "选好了",
                FontSize = 15,
                BorderRadius = 0,
                TextColor = Color.White,
                WidthRequest = 110,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 46
            };
            Grid.SetRow(btnConfirm, 1);
            Grid.SetColumn(btnConfirm, 2);
            btnConfirm.SetBinding(Button.CommandProperty, "Confirm_Command");
            btnConfirm.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsVisible", source: txt_尚无),
                Value = "true",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = false } }
            });
            btnConfirm.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsVisible", source: txt_尚无),
                Value = "False",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = true } }
            });
            bottomBar.Children.Add(btnConfirm);
            mainGrid.Children.Add(bottomBar);

            backlayout.Children.Add(mainGrid, Constraint.Constant(0));

            animations = new BoxView
            {
                Color = GetAppResource<Color>("BackGroudBlueColor"),
                IsVisible = false
            };
            backlayout.Children.Add(animations,
                Constraint.RelativeToParent(parent => parent.Width * 0.5 - 20),
                Constraint.RelativeToParent(parent => parent.Height * 0.5 - 20),
                Constraint.Constant(40),
                Constraint.Constant(40));

            rootLayout.Children.Add(backlayout,
                yConstraint: Constraint.Constant(40),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height - 40));

            // Title bar
            TopTitleBtnView = new Frame.TopTitleButtonView();
            Grid.SetRow(TopTitleBtnView, 0);
            TopTitleBtnView.SetValue(Frame.TopTitleButtonView.IsShowDialogProperty, false);
            TopTitleBtnView.SetBinding(Frame.TopTitleButtonView.TitleProperty, "Title");
            TopTitleBtnView.SetBinding(Frame.TopTitleButtonView.ItemsSourceProperty, "MenubtnLists");
            TopTitleBtnView.Triggers.Add(new Trigger(typeof(Frame.TopTitleButtonView))
            {
                Property = Frame.TopTitleButtonView.IsShowDialogProperty,
                Value = "True",
                Setters =
                {
                    new Setter
                    {
                        Property = RelativeLayout.HeightConstraintProperty,
                        Value = Constraint.RelativeToParent(parent => parent.Height)
                    }
                }
            });
            TopTitleBtnView.Triggers.Add(new Trigger(typeof(Frame.TopTitleButtonView))
            {
                Property = Frame.TopTitleButtonView.IsShowQueryProperty,
                Value = "True",
                Setters =
                {
                    new Setter
                    {
                        Property = RelativeLayout.HeightConstraintProperty,
                        Value = Constraint.RelativeToParent(parent => parent.Height)
                    }
                }
            });
            rootLayout.Children.Add(TopTitleBtnView,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.Constant(40));

            Content = rootLayout;
        }
    }
}
