/*
 * Sets up the goods-selection page: after its XAML loads, it creates a new selection model, an
 * empty goods dictionary if none exists, and the refresh and confirm commands.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Business;
using Frame;
using Stock.DataServiceReference;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PiaoOutSelectGoodsView : BaseContentPage
    {
        public PiaoOutSelectGoodsView()
        {
            InitializeComponent();
            InitView();
        }

        private void InitView()
        {
            CurrentSelectedGoods = new ZPifaOutGoodsViewModel();
            if (Goodsdic == null)
            {
                Goodsdic = new Dictionary<string, List<Data_QuoteBillEntry>>();
                // ZhangOuts flattens every entry list in Goodsdic into one collection; the
                // dictionary was just created empty, so ZhangOuts starts empty.
                CurrentSelectedGoods.ZhangOuts = new ObservableCollection<Data_QuoteBillEntry>(Goodsdic.Values.SelectMany(p => p));
            }

            RefreshGoods_Command = new Command(RefreshGoodsFunc);
            Confirm_Command = new Command(ConfirmFunc);
        }
    }
}
