/*
 * Tests the 银行管理 page. Banks added through its dialog, and one renamed by tapping its row, must
 * appear in order in FinanceZiChans. A refresh against a path that cannot be opened as a database
 * must print an alert yet leave the loaded rows in place.
 */
using System.IO;
using System.Linq;
using Business;
using Frame;
using Xamarin.Forms;
using Xunit;

namespace Stock.Tests
{
    public class BankManagerTests : AppTest
    {
        [Fact]
        public void Two_banks_added_and_one_renamed_show_in_the_list()
        {
            OpenMenu("银行管理");
            var banks = (BankManagerViewModel)Top.BindingContext;
            foreach (var name in new[] { "工商银行", "农业银行" })
            {
                Click(Button(Top, "新增"));
                var add = Dialog<EditBankViewModel>(banks.TitleView);
                Assert.Equal("新增银行(付款方式)", add.Title);
                // The entry is found by its placeholder inside the title view, which hosts the
                // dialog; the test relies on its binding writing the name back to the dialog's
                // view model.
                Find<Entry>(banks.TitleView, e => e.Placeholder == "名称").Text = name;
                Click(Button(banks.TitleView, "保存"));
            }
            Assert.False(banks.TitleView.IsShowDialog);
            Assert.Equal(new[] { "工商银行", "农业银行" }, banks.FinanceZiChans.Select(x => x.名称));

            Tap(Find<ListView>(Top), 1);
            var edit = Dialog<EditBankViewModel>(banks.TitleView);
            Assert.Equal("编辑银行(付款方式)", edit.Title);
            Assert.Equal("农业银行", edit.名称);
            edit.名称 = "建设银行";
            edit.Save_Command.Execute(null);

            Assert.Equal(new[] { "工商银行", "建设银行" }, banks.FinanceZiChans.Select(x => x.名称));
        }

        [Fact]
        public void A_database_that_cannot_be_opened_shows_the_error_and_keeps_the_rows()
        {
            // Saved through the business layer before the page opens, so the first load already
            // has one row.
            Biz_所有业务.finance_资金管理.Save_资产(new Finance_ZiChan { 名称 = "工商银行" });
            OpenMenu("银行管理");
            var banks = (BankManagerViewModel)Top.BindingContext;

            // The temp directory itself becomes the database path, so opening it is expected to
            // fail.
            global_Set.Instance.NowDatabaseName = Path.GetTempPath();
            banks.RefreshBank_Command.Execute(null);

            Assert.Contains("提示: ", Output.ToString());
            Assert.Equal("工商银行", Assert.Single(banks.FinanceZiChans).名称);
        }
    }
}
