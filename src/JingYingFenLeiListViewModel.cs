/*
 * Shows the categories of one type given at initialization, queries them from the finance service
 * and exposes them as a bindable list. Selecting an item opens a dialog for a new record of that
 * item's income-or-expense kind, and the edit command opens a window for the whole type.
 * Initialization subscribes to the "Save_IncomeOrPay" message so a save in that dialog closes this
 * page, and closing the page removes the subscription.
 */
using Business;
using Frame;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Stock
{
    public class JingYingFenLeiListViewModel : ViewModelBase
    {
        private ObservableCollection<JingYingFenLei> _JingYingFenLeis;

        public ICommand SelectJYFL_Command =>
            new Command<object>(async (obj) =>
            {
                if (obj == null) return;
                JingYingFenLei model = obj as JingYingFenLei;
                // The selected item is passed on as the dialog's parameter, and its 收入或支出 value
                // completes the dialog title.
                Service_界面跳转.ShowDialog(TitleView, typeof(IncomeOrPayViewModel), model, "新增财务记录-" + model.收入或支出);
            });

        public ICommand EditJingYingFenLei_Command =>
       new Command<object>(async (obj) =>
       {
           await Service_界面跳转.ShowWindows(typeof(JingYingFenLeiViewModel), JYFLtype, false, "编辑" + JYFLtype.ToString() + "项");
       });

        /// <summary>
        /// 经营分类列表
        /// </summary>
        public ObservableCollection<JingYingFenLei> JingYingFenLeis
        {
            get { return _JingYingFenLeis; }
            set
            {
                _JingYingFenLeis = value;
                OnPropertyChanged();
            }
        }

        private JingYingFenLeiType _JYFLtype;

        public JingYingFenLeiType JYFLtype
        {
            get { return _JYFLtype; }
            set
            {
                _JYFLtype = value;
                OnPropertyChanged();
            }
        }

        public override void InitializeAsync(object obj)
        {
            if (obj == null) return;
            // The argument must be a JingYingFenLeiType, because any other non-null object fails
            // this cast.
            JYFLtype =(JingYingFenLeiType ) obj;
            // The subscription is made before the query, so it stays active even when the query
            // fails, until the page closes.
            do_注册消息订阅();
            var result = Biz_所有业务.finance_资金管理.Query_经营分类(JYFLtype,"");
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                Toast(result.ErrorMessage); return;
            }

            // The list is replaced only after a successful query, so on an error the previously
            // bound list stays. Null or empty data gives an empty list.
            JingYingFenLeis = new ObservableCollection<JingYingFenLei>();
            if (result.Result_Data != null && result.Result_Data.Count>0)
                JingYingFenLeis.AddRange(result.Result_Data);
        }

        /// <summary>
        /// 关闭页面时注销消息推送
        /// </summary>
        public override bool OnEvent_关闭页()
        {
            // Without this, a later save message could still run this page's close command after
            // the page has closed.
            do_注销消息订阅();
            return base.OnEvent_关闭页();
        }

        #region 注册消息推送
        /// <summary>
        /// 注销消息推送
        /// </summary>
        private void do_注销消息订阅()
        {

            MessagingCenter.Unsubscribe<IncomeOrPayViewModel>(this, "Save_IncomeOrPay");
        }
        /// <summary>
        /// 注册消息推送
        /// </summary>
        private void do_注册消息订阅()
        {
            MessagingCenter.Subscribe<IncomeOrPayViewModel>(this, "Save_IncomeOrPay", async (sender)=>
            {
                // Any IncomeOrPayViewModel that sends this message closes this page.
                ClosingWindows_Command.Execute(null);
            });

  
        }
        #endregion
    }
}
