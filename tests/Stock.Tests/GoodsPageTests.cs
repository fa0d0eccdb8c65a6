/*
 * Tests the goods-picking pages opened by 订单选择商品 and 票据选择商品 over goods seeded straight into the
 * test's database file. It covers search and category filters, picking rows into the cart with its
 * count, title and total, and editing and deleting cart rows. It also covers paging in more goods,
 * and confirming, which sends the cart rows by message and closes the page.
 */
using System.Collections.Generic;
using System.Linq;
using Business;
using Frame;
using Frame.Model;
using SQLite;
using Stock.DataServiceReference;
using Xamarin.Forms;
using Xunit;

namespace Stock.Tests
{
    public class GoodsPageTests : AppTest
    {
        /// <summary>
        /// Rows captured by the handler that Confirm subscribes; it stays null if no matching
        /// message arrives.
        /// </summary>
        private object _sent;

        /// <summary>
        /// With no count, three goods are seeded in two categories; a count n seeds goods coded 001
        /// up to n, each priced at its index, all in 零食.
        /// </summary>
        private void Seed(int count = 0)
        {
            var goods = count == 0
                ? new[] { Goods("001", "可乐", "kl", "饮料", 3m), Goods("002", "雪碧", "xb", "饮料", 2.5m), Goods("003", "薯片", "sp", "零食", 6m) }
                : Enumerable.Range(1, count).Select(i => Goods(i.ToString("000"), "商品" + i, "sp" + i, "零食", i)).ToArray();
            using (var db = new SQLiteConnection(global_Set.Instance.NowDatabaseName))
            {
                db.CreateTable<GoodsInfo>();
                db.InsertAll(goods);
            }
        }

        private static GoodsInfo Goods(string code, string name, string pinyin, string category, decimal price)
        {
            return new GoodsInfo { code = code, goodsname = name, pinyin = pinyin, category = category, price = price };
        }

        /// <summary>Confirms the page and returns the rows it sent.</summary>
        private List<T> Confirm<T>(Page page)
        {
            // MessagingCenter matches on sender type SelectGoodsViewModel and argument type
            // List<T>, so T must be the page's row type. The handler runs during the click, and
            // unsubscribing afterwards keeps it from catching later sends.
            MessagingCenter.Subscribe<SelectGoodsViewModel, List<T>>(this, "SelectGoods_Confirm", (sender, rows) => _sent = rows);
            Click(Button(page, "选好了"));
            MessagingCenter.Unsubscribe<SelectGoodsViewModel, List<T>>(this, "SelectGoods_Confirm");
            return (List<T>)_sent;
        }

        [Fact]
        public void Order_goods_found_picked_edited_and_deleted_are_sent()
        {
            Seed();
            OpenMenu("订单选择商品");
            var page = Assert.IsType<OrderSelectGoodsView>(Top);
            var order = (OrderSelectGoodsViewModel)page.BindingContext;
            Assert.Equal(3, order.Goods.Count);

            var search = Find<Entry>(Find<SearchView>(page));
            // The term sp matches only 薯片's pinyin among the seeded goods, so one row is expected
            // once the entry is completed.
            search.Text = "sp";
            ((IEntryController)search).SendCompleted();
            Assert.Equal("薯片", Assert.Single(order.Goods).goodsname);
            // Clearing the text is expected to restore all three goods without another completed
            // event.
            search.Text = "";
            Assert.Equal(3, order.Goods.Count);
            Click(Button(page, "按分类"));
            Click(Button(page, "饮料"));
            Assert.Equal(new[] { "可乐", "雪碧" }, order.Goods.Select(g => g.goodsname));

            var goods = Find<ListView>(page, l => l.ItemsSource == order.Goods);
            // Picking 可乐 again raises its quantity instead of adding a row. That leaves 可乐 ×2 at 3
            // and 雪碧 ×1 at 2.5, for a total of 2 × 3 + 2.5 = 8.5.
            goods.SelectedItem = order.Goods[0];
            goods.SelectedItem = order.Goods[1];
            goods.SelectedItem = order.Goods[0];
            Assert.Equal((2m, 2, "购物车(2)", 8.5m), (order.ZhangOutOrders[0].数量, order.goodsCount, order.str购物车标题, order.dec总金额));

            Click(Button(page, "购物车(2)"));
            var cart = Find<ListView>(page, l => l.ItemsSource == order.ZhangOutOrders);
            Assert.True(cart.IsVisible);
            Assert.False(Find<Label>(page, l => l.Text == "尚无添加商品").IsVisible);
            var row = (ViewCell)Row(cart, 1);
            // Quantity 4 on 雪碧's row gives 4 × 2.5 = 10, so the total becomes 6 + 10 = 16.
            Find<Entry>(row.View).Text = "4";
            Assert.Equal((10m, 16m), (order.ZhangOutOrders[1].订单金额, order.dec总金额));
            // Deleting that row leaves only 可乐: count 1, total 6.
            Click(Find<Button>(Find<ListViewDeleteBtn>(row.View)));
            Assert.Equal((1, 6m), (order.goodsCount, order.dec总金额));

            // Confirming sends the remaining row and pops the page back to the menu.
            var sent = Assert.Single(Confirm<ZhangOutOrder>(page));
            Assert.Equal(("可乐", 2m, 6m), (sent.品名, sent.数量, sent.订单金额));
            Assert.Single(App.MainPage.Navigation.NavigationStack);
        }

        [Fact]
        public void Deleting_the_last_order_row_from_its_swipe_menu_empties_the_cart()
        {
            Seed();
            OpenMenu("订单选择商品");
            var page = Top;
            var order = (OrderSelectGoodsViewModel)page.BindingContext;
            // Goods[2] is 薯片, so the cart holds a single row priced 6.
            Find<ListView>(page, l => l.ItemsSource == order.Goods).SelectedItem = order.Goods[2];

            // The row's first context action, its swipe delete, is run directly.
            var row = (ViewCell)Row(Find<ListView>(page, l => l.ItemsSource == order.ZhangOutOrders), 0);
            ((IMenuItemController)row.ContextActions[0]).Activate();

            Assert.Empty(order.ZhangOutOrders);
            Assert.Equal((0, "购物车(0)", 0m), (order.goodsCount, order.str购物车标题, order.dec总金额));
            Assert.True(Find<Label>(page, l => l.Text == "尚无添加商品").IsVisible);
        }

        [Fact]
        public void Bill_goods_picked_are_sent_as_entries()
        {
            Seed();
            OpenMenu("票据选择商品");
            var page = Assert.IsType<PiaoOutSelectGoodsView>(Top);
            // This page exposes its view model as CurrentSelectedGoods and names its controls, so
            // the test reaches them by x:Name.
            var bill = page.CurrentSelectedGoods;
            Assert.Equal("票据选择商品", page.FindByName<TopTitleButtonView>("TopTitleBtnView").Title);

            var goods = page.FindByName<ListView>("lv_Goods");
            // 可乐 is picked twice and 薯片 once, giving quantities 2 and 1. Goodsdic is keyed by
            // goods code, and the total is 2 × 3 + 6 = 12.
            goods.SelectedItem = bill.Goods[0];
            goods.SelectedItem = bill.Goods[2];
            goods.SelectedItem = bill.Goods[0];
            Assert.Equal(new[] { ("可乐", 2m), ("薯片", 1m) }, bill.ZhangOuts.Select(x => (x.goodsname, x.num)));
            Assert.Equal(new[] { "001", "003" }, page.Goodsdic.Keys);
            Assert.Equal((2, "购物车(2)", 12m), (bill.goodsCount, bill.str购物车标题, bill.dec总金额));

            Click(Button(page, "购物车(2)"));
            var cartPanel = page.FindByName<StackLayout>("goodslayout");
            Assert.True(cartPanel.IsVisible);
            // Tapping the grey layer behind the cart hides the cart panel.
            var greyLayer = page.FindByName<StackLayout>("transLayout");
            ((TapGestureRecognizer)greyLayer.GestureRecognizers[0]).SendTapped(greyLayer);
            Assert.False(cartPanel.IsVisible);

            Assert.Equal(new[] { "001", "003" }, Confirm<Data_QuoteBillEntry>(page).Select(x => x.goodsid));
            Assert.Single(App.MainPage.Navigation.NavigationStack);
        }

        [Fact]
        public void The_next_page_of_goods_loads_when_the_last_row_appears()
        {
            Seed(25);
            OpenMenu("票据选择商品");
            var page = (PiaoOutSelectGoodsView)Top;
            var goods = page.FindByName<ListView>("lv_Goods");
            // The first load is expected to hold exactly one page of Biz_所有业务.每页商品数 rows. When the
            // last loaded row appears, the next page must load, bringing the list to all 25.
            Assert.Equal(Biz_所有业务.每页商品数, page.CurrentSelectedGoods.Goods.Count);

            ((IListViewController)goods).SendCellAppearing(Row(goods, Biz_所有业务.每页商品数 - 1));
            Assert.Equal(25, page.CurrentSelectedGoods.Goods.Count);
            ((IListViewController)goods).SendCellAppearing(Row(goods, 24));

            // Row 24 appearing, the last of all goods, must not load the same goods again, which
            // the distinct-code count would reveal.
            Assert.Equal(25, page.CurrentSelectedGoods.Goods.Select(g => g.code).Distinct().Count());
        }
    }
}
