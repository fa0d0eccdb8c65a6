/*
 * Model for the categories of one type. The type arrives as data, and Refresh reloads the list
 * from the database. Add_Command saves a new category by name, empties the box and reloads.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Business;
using Frame;
using Xamarin.Forms;

namespace Stock
{
    /// <summary>Lists the categories of one JingYingFenLeiType and adds one by name.</summary>
    public class JingYingFenLeiViewModel : ViewModelBase
    {
        private JingYingFenLeiType _类型;
        private string _名称;

        public ObservableCollection<JingYingFenLei> JingYingFenLeis { get; } = new ObservableCollection<JingYingFenLei>();

        public string 名称 { get => _名称; set { _名称 = value; OnPropertyChanged(); } }

        public ICommand Add_Command => new Command(() =>
        {
            // A new category has ID 0, so Save inserts it.
            var result = Biz_所有业务.finance_资金管理.Save_经营分类(new JingYingFenLei { 名称 = 名称, 收入或支出 = _类型 });
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                Toast(result.ErrorMessage);
                return;
            }
            名称 = "";
            Refresh();
        });

        public override void InitializeAsync(object navigationData)
        {
            // navigationData must be a JingYingFenLeiType; anything else throws here.
            _类型 = (JingYingFenLeiType)navigationData;
            Refresh();
        }

        private void Refresh()
        {
            var result = Biz_所有业务.finance_资金管理.Query_经营分类(_类型, "");
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                Toast(result.ErrorMessage);
                return;
            }
            // Cleared only after a successful query, so on error the old list stays.
            JingYingFenLeis.Clear();
            JingYingFenLeis.AddRange(result.Result_Data);
        }
    }
}
