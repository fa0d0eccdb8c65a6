using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Business;
using Frame;
using Xamarin.Forms;

namespace Stock
{
    /// <summary>
    /// What the order and the bill goods pages share: the goods a page at a time, the pinyin
    /// search, the category filter, the cart's count, title and total, and sending the chosen rows.
    /// </summary>
    public class SelectGoodsViewModel : ViewModelBase
    {
        private string _pinYiMa;
        private int _goodsCount;
        private string _str购物车标题 = "购物车(0)";
        private decimal _dec总金额;
        private ICommand _RefreshGoods_Command;
        private ICommand _Confirm_Command;

        public SelectGoodsViewModel()
        {
            LoadGoods(false);
        }

        public ObservableCollection<GoodsInfo> Goods { get; } = new ObservableCollection<GoodsInfo>();

        /// <summary>The category the goods are filtered by; "" for all.</summary>
        public string 分类 { get; set; } = "";

        public string pinYiMa { get => _pinYiMa; set { _pinYiMa = value; OnPropertyChanged(); } }
        public int goodsCount { get => _goodsCount; set { _goodsCount = value; OnPropertyChanged(); } }
        public string str购物车标题 { get => _str购物车标题; set { _str购物车标题 = value; OnPropertyChanged(); } }
        public decimal dec总金额 { get => _dec总金额; set { _dec总金额 = value; OnPropertyChanged(); } }
        public ICommand RefreshGoods_Command { get => _RefreshGoods_Command; set { _RefreshGoods_Command = value; OnPropertyChanged(); } }
        public ICommand Confirm_Command { get => _Confirm_Command; set { _Confirm_Command = value; OnPropertyChanged(); } }

        /// <summary>Loads the first page of goods again, or with 下一页 the page after those loaded.</summary>
        public void LoadGoods(bool 下一页)
        {
            var result = Biz_所有业务.libOut_查询.Query_商品(pinYiMa ?? "", 分类, 下一页 ? Goods.Count : 0);
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                Toast(result.ErrorMessage);
                return;
            }
            if (!下一页) Goods.Clear();
            Goods.AddRange(result.Result_Data);
        }

        /// <summary>The next page loads when the last goods row appears.</summary>
        public void GoodsAppearing(object item)
        {
            if (item == Goods.LastOrDefault()) LoadGoods(true);
        }

        /// <summary>Clearing the search box shows all goods again.</summary>
        public void SearchTextChanged(string text)
        {
            if (string.IsNullOrEmpty(text)) LoadGoods(false);
        }

        /// <summary>Shows or hides the category list; each category shown filters the goods when tapped.</summary>
        public void 切换分类(ScrollView goodstypeScroll, StackLayout GoodsTypeLayout)
        {
            goodstypeScroll.IsVisible = !goodstypeScroll.IsVisible;
            if (!goodstypeScroll.IsVisible) return;
            var result = Biz_所有业务.libOut_查询.Query_商品分类();
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                Toast(result.ErrorMessage);
                return;
            }
            GoodsTypeLayout.Children.Clear();
            foreach (var name in new[] { "" }.Concat(result.Result_Data))
            {
                var button = new Button { Text = name == "" ? "全部" : name, BackgroundColor = Color.White };
                button.Clicked += (sender, e) => { 分类 = name; LoadGoods(false); };
                GoodsTypeLayout.Children.Add(button);
            }
        }

        public void 更新购物车(int count, decimal total)
        {
            goodsCount = count;
            str购物车标题 = "购物车(" + count + ")";
            dec总金额 = total;
        }

        /// <summary>Sends the chosen rows as "SelectGoods_Confirm" and closes the page.</summary>
        public void 选好了<T>(List<T> rows)
        {
            MessagingCenter.Send(this, "SelectGoods_Confirm", rows);
            ClosingWindows_Command.Execute(null);
        }
    }
}
