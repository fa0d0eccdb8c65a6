/*
 * A view model for the payment-method asset list. A refresh command queries the assets, then
 * clears and refills one shared observable collection. The add and edit commands open an
 * EditBankViewModel dialog and hook its close event, so the list reloads whenever a dialog closes.
 */
using Business;
using Frame;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Stock
{
    public class BankManagerViewModel : Frame.ViewModelBase
    {
        #region 全局变量
        ObservableCollection<Finance_ZiChan> _FinanceZiChans;
        #endregion

        #region 属性
        /// <summary>
        /// Each read of this property builds a new Command, so every Execute call runs a fresh
        /// instance.
        /// </summary>
        public ICommand RefreshBank_Command
        {
            get
            {
                return new Command(async (obj) =>
                {
                    BizResult<IList<Finance_ZiChan>> model = Biz_所有业务.finance_资金管理.Query_资产(ZiChanType.付款方式, "");
                    // A non-empty error shows a toast and returns before the collection is
                    // touched, so the previous items stay visible.
                    if(!string.IsNullOrEmpty(model.ErrorMessage))
                    {
                        Toast(model.ErrorMessage);
                        return;
                    }

                    // The collection is created only on the first refresh. Later refreshes clear
                    // and refill the same instance, so bound views get item-change notifications.
                    if(FinanceZiChans == null)
                    {
                        FinanceZiChans = new ObservableCollection<Finance_ZiChan>();
                    }
                    FinanceZiChans.Clear();

                    // With a null or empty result the list simply stays cleared.
                    if (model.Result_Data != null && model.Result_Data.Count > 0)
                    {
                        ToolHelper.AddRange(FinanceZiChans, model.Result_Data);
                    }

                });
            }
        }

        public ICommand QueryBankDetail_Command
        {
            get
            {
                return new Command(async (obj) =>
                {
                    // The parameter is the selected item and is cast to Finance_ZiChan. Its 资产分类ID
                    // is passed to the dialog.
                    if (obj == null) return;

                    // 编辑
                    Service_界面跳转.ShowDialog(TitleView, typeof(EditBankViewModel), ((Finance_ZiChan)obj).资产分类ID, "编辑银行(付款方式)").Event_CloseWindow += Event_RefreshBank;
                });
            }
        }

        public ICommand AddBank_Command
        {
            get
            {
                // Passing null instead of an ID opens the dialog for a new entry.
                return new Command(async (obj) =>
                {
                    // 新增
                    Service_界面跳转.ShowDialog(TitleView, typeof(EditBankViewModel), null, "新增银行(付款方式)").Event_CloseWindow += Event_RefreshBank;
                });
            }
        }

        public ObservableCollection<Finance_ZiChan> FinanceZiChans
        {
            get { return _FinanceZiChans; }
            set
            {
                _FinanceZiChans = value;
                OnPropertyChanged("FinanceZiChans");
            }
        }
        #endregion

        #region 重写方法
        public override void InitializeAsync(object navigationData)
        {
            RefreshBank_Command.Execute(null);
        }

        public override bool OnEvent_关闭页()
        {
            return base.OnEvent_关闭页();
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Runs when an edit or add dialog closes, so saved changes appear in the list.
        /// </summary>
        private void Event_RefreshBank(object obj)
        {
            RefreshBank_Command.Execute(null);
        }
        #endregion
    }
}
