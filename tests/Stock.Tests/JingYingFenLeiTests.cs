/*
 * Tests the income and expense category pages. The first test adds 销售 on the income edit page,
 * taps it in the list, and saves a 120.5 record; it expects the list to close and one
 * Finance_ShouZhi row typed 收入 to be stored. The second closes the expense list before a
 * Save_IncomeOrPay message is sent, and expects the top page to stay put.
 */
using System;
using System.Linq;
using Business;
using Business.Model;
using Frame;
using SQLite;
using Xamarin.Forms;
using Xunit;

namespace Stock.Tests
{
    public class JingYingFenLeiTests : AppTest
    {
        [Fact]
        public void A_record_saved_for_a_category_is_stored_and_closes_the_list()
        {
            // An expense category, so the income lists are expected to show only 销售.
            Biz_所有业务.finance_资金管理.Save_经营分类(new JingYingFenLei { 名称 = "房租", 收入或支出 = JingYingFenLeiType.支出 });
            OpenMenu("收入分类");
            Click(Button(Top, "编辑"));
            var edit = (JingYingFenLeiViewModel)Top.BindingContext;
            Assert.Equal("编辑收入项", edit.Title);
            edit.名称 = "销售";
            Click(Button(Top, "添加"));
            Assert.Equal("销售", Assert.Single(edit.JingYingFenLeis).名称);
            // Two backs are needed: one off the edit page, then one off the income list.
            Top.SendBackButtonPressed();
            Top.SendBackButtonPressed();

            OpenMenu("收入分类");
            var list = (JingYingFenLeiListViewModel)Top.BindingContext;
            Assert.Equal("销售", Assert.Single(list.JingYingFenLeis).名称);
            Tap(Find<ListView>(Top), 0);
            var record = Dialog<IncomeOrPayViewModel>(list.TitleView);
            Assert.Equal("新增财务记录-收入", record.Title);
            Find<Entry>(list.TitleView, e => e.Placeholder == "金额").Text = "120.5";
            record.备注 = "门店";
            record.Save_Command.Execute(null);

            Assert.Single(App.MainPage.Navigation.NavigationStack);
            using (var db = new SQLiteConnection(global_Set.Instance.NowDatabaseName))
            {
                var stored = Assert.Single(db.Table<Finance_ShouZhi>().ToList());
                Assert.Equal((120.5m, "门店", JingYingFenLeiType.收入), (stored.金额, stored.备注, stored.收入或支出));
            }
        }

        [Fact]
        public void A_closed_list_no_longer_reacts_to_a_saved_record()
        {
            OpenMenu("支出分类");
            var closed = Top.BindingContext;
            Top.SendBackButtonPressed();
            OpenMenu("银行管理");

            MessagingCenter.Send(new IncomeOrPayViewModel(), "Save_IncomeOrPay");

            Assert.IsType<BankManagerView>(Top);
            // Keeps the closed list's view model alive until here, so the check cannot pass merely
            // because it was collected.
            GC.KeepAlive(closed);
        }
    }
}
