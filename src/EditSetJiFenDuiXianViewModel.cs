/*
 * Dialog model for a loyalty-point rule. It saves the rule, then sends "RefreshSetJiFen" and
 * closes. On error it shows the message and stays open.
 */
using System.Windows.Input;
using Business;
using Frame;
using Xamarin.Forms;

namespace Stock
{
    /// <summary>Dialog that creates a loyalty-point rule (data null) or changes a copy of the one given.</summary>
    public class EditSetJiFenDuiXianViewModel : ViewModelBase
    {
        private JiFenDuiXian_Query _积分设置 = new JiFenDuiXian_Query();

        public JiFenDuiXian_Query 积分设置 { get => _积分设置; private set { _积分设置 = value; OnPropertyChanged(); } }

        public ICommand Save_Command => new Command(() =>
        {
            var result = Biz_所有业务.libOut_查询.Save_JiFen(积分设置);
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                Toast(result.ErrorMessage);
                return;
            }
            MessagingCenter.Send(this, "RefreshSetJiFen");
            ClosingWindows_Command.Execute(null);
        });

        public override void InitializeAsync(object navigationData)
        {
            if (navigationData is JiFenDuiXian_Query rule)
            {
                // Copied so edits leave the caller's row untouched until saved; keeping ID makes
                // Save update rather than insert.
                积分设置 = new JiFenDuiXian_Query { ID = rule.ID, 积分 = rule.积分, 兑现金额 = rule.兑现金额 };
            }
        }
    }
}
