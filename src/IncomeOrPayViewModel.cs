/*
 * Dialog model that stores one income or expense entry for a category. The category comes in as
 * data and the user fills in the amount and note. A successful save sends "Save_IncomeOrPay" and
 * closes; a failed one shows the error and stays open.
 */
using System;
using System.Windows.Input;
using Business;
using Business.Model;
using Frame;
using Xamarin.Forms;

namespace Stock
{
    /// <summary>Dialog that records an amount of income or expense for the category it is given.</summary>
    public class IncomeOrPayViewModel : ViewModelBase
    {
        private decimal _金额;
        private string _备注;

        public JingYingFenLei 分类 { get; private set; }

        public decimal 金额 { get => _金额; set { _金额 = value; OnPropertyChanged(); } }

        public string 备注 { get => _备注; set { _备注 = value; OnPropertyChanged(); } }

        public ICommand Save_Command => new Command(() =>
        {
            var result = Biz_所有业务.finance_资金管理.Save_收支记录(new Finance_ShouZhi
            {
                经营分类ID = 分类.ID, 收入或支出 = 分类.收入或支出, 金额 = 金额, 备注 = 备注, 时间 = DateTime.Now
            });
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                Toast(result.ErrorMessage);
                return;
            }
            MessagingCenter.Send(this, "Save_IncomeOrPay");
            ClosingWindows_Command.Execute(null);
        });

        public override void InitializeAsync(object navigationData)
        {
            分类 = (JingYingFenLei)navigationData;
            // The setter is private and raises nothing, so the change is announced here.
            OnPropertyChanged(nameof(分类));
        }
    }
}
