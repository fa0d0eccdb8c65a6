using Business;
using Frame;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Stock.DataServiceReference;

namespace Stock
{
    public partial class PiaoOutSelectGoodsView : BaseContentPage {
        /// <summary>The page's view model, which is also its BindingContext.</summary>
        public ZPifaOutGoodsViewModel CurrentSelectedGoods { get => (ZPifaOutGoodsViewModel)BindingContext; set => BindingContext = value; }

        /// <summary>The chosen entries by goods code.</summary>
        public Dictionary<string, List<Data_QuoteBillEntry>> Goodsdic { get; set; }

        /// <summary>
        /// Both commands live on the view model; setting one here replaces the view model's
        /// command.
        /// </summary>
        public ICommand RefreshGoods_Command { get => CurrentSelectedGoods.RefreshGoods_Command; set => CurrentSelectedGoods.RefreshGoods_Command = value; }

        public ICommand Confirm_Command { get => CurrentSelectedGoods.Confirm_Command; set => CurrentSelectedGoods.Confirm_Command = value; }

        public void RefreshGoodsFunc()
        {
            CurrentSelectedGoods.LoadGoods(false);
        }

        public void ConfirmFunc()
        {
            CurrentSelectedGoods.选好了(CurrentSelectedGoods.ZhangOuts.ToList());
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            CurrentSelectedGoods.切换分类(goodstypeScroll, GoodsTypeLayout);
        }

        private void SearchView_TextChanged(object sender, TextChangedEventArgs e)
        {
            CurrentSelectedGoods.SearchTextChanged(e.NewTextValue);
        }

        private void Lv_Goods_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            CurrentSelectedGoods.GoodsAppearing(e.Item);
        }

        /// <summary>Puts the goods into the bill, or adds 1 to its entry when it is there already.</summary>
        private void lv_Goods_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below re-enters this handler with null, which stops here.
            if (!(e.SelectedItem is GoodsInfo goods)) return;
            // Keyed by goods code. Only the first entry of each list is ever counted up.
            if (Goodsdic.TryGetValue(goods.code, out var entries))
            {
                // The same entry object sits in ZhangOuts, so the cart sees the new num.
                entries[0].num += 1;
            }
            else
            {
                var entry = new Data_QuoteBillEntry { goodsid = goods.code, goodsname = goods.goodsname, num = 1, price = goods.price };
                Goodsdic.Add(goods.code, new List<Data_QuoteBillEntry> { entry });
                CurrentSelectedGoods.ZhangOuts.Add(entry);
            }
            var zhangOuts = CurrentSelectedGoods.ZhangOuts;
            // The count is goods, not units. Picking 可乐 twice and 薯片 once gives 2 goods and 2×3 +
            // 1×6 = 12.
            CurrentSelectedGoods.更新购物车(zhangOuts.Count, zhangOuts.Sum(x => x.num * x.price));
            // Clearing the selection lets the same goods be tapped again.
            lv_Goods.SelectedItem = null;
        }

        private void TransLayout_Click(object sender, EventArgs e)
        {
            // The grey layer hides all three panels together.
            goodslayout.IsVisible = transLayout.IsVisible = goodslist.IsVisible = false;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // All three panels follow goodslayout, so they always show or hide as one.
            goodslayout.IsVisible = transLayout.IsVisible = goodslist.IsVisible = !goodslayout.IsVisible;
        }
    }
}
