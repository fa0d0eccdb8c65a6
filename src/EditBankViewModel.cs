/*
 * Dialog model for a bank. With no data it saves a new 付款方式 asset; with an ID it loads that asset
 * and saves the new name over it. It closes only when the save succeeds, and otherwise shows the
 * error.
 */
using System.Linq;
using System.Windows.Input;
using Business;
using Frame;
using Xamarin.Forms;

namespace Stock
{
    /// <summary>Dialog that adds a bank (data null) or renames the one whose 资产分类ID it is given.</summary>
    public class EditBankViewModel : ViewModelBase
    {
        /// <summary>
        /// Key 0, so saving without data from InitializeAsync inserts a new row.
        /// </summary>
        private Finance_ZiChan _银行 = new Finance_ZiChan { 资产类型 = ZiChanType.付款方式 };
        private string _名称;

        public string 名称 { get => _名称; set { _名称 = value; OnPropertyChanged(); } }

        public ICommand Save_Command => new Command(() =>
        {
            _银行.名称 = 名称;
            var result = Biz_所有业务.finance_资金管理.Save_资产(_银行);
            if (string.IsNullOrEmpty(result.ErrorMessage)) ClosingWindows_Command.Execute(null);
            else Toast(result.ErrorMessage);
        });

        public override void InitializeAsync(object navigationData)
        {
            if (navigationData == null) return;
            var result = Biz_所有业务.finance_资金管理.Query_资产(ZiChanType.付款方式, "");
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                Toast(result.ErrorMessage);
                return;
            }
            // navigationData must be an int 资产分类ID present among the 付款方式 assets.
            _银行 = result.Result_Data.First(x => x.资产分类ID == (int)navigationData);
            名称 = _银行.名称;
        }
    }
}
