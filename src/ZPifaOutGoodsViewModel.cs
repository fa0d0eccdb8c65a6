using System.Collections.ObjectModel;
using Frame;
using Stock.DataServiceReference;

namespace Stock
{
    /// <summary>The bill goods page: the chosen goods are bill entries.</summary>
    public class ZPifaOutGoodsViewModel : SelectGoodsViewModel
    {
        private ObservableCollection<Data_QuoteBillEntry> _ZhangOuts;

        public ObservableCollection<Data_QuoteBillEntry> ZhangOuts { get => _ZhangOuts; set { _ZhangOuts = value; OnPropertyChanged(); } }
    }
}

namespace Stock.DataServiceReference
{
    /// <summary>A bill entry: the goods (goodsid, its code), its name, quantity and price.</summary>
    public class Data_QuoteBillEntry : ViewModelBase
    {
        private decimal _num;

        public string goodsid { get; set; }
        public string goodsname { get; set; }
        public decimal price { get; set; }
        public decimal num { get => _num; set { _num = value; OnPropertyChanged(); } }
    }
}
