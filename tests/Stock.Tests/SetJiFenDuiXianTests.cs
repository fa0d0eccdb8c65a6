/*
 * Tests the 积分兑现设置 page. Two rules entered through its add dialog must appear in order, and a
 * tapped row must open the change dialog filled from that rule, with the changed amount then shown
 * in the list. A refresh against a path that cannot be opened must print an alert and empty the
 * list.
 */
using System.IO;
using System.Linq;
using Frame;
using Xamarin.Forms;
using Xunit;

namespace Stock.Tests
{
    public class SetJiFenDuiXianTests : AppTest
    {
        [Fact]
        public void Two_rules_made_and_one_changed_show_in_the_list()
        {
            OpenMenu("积分兑现设置");
            var rules = (SetJiFenDuiXianViewModel)Top.BindingContext;
            foreach (var (points, cash) in new[] { ("100", "10"), ("200", "25") })
            {
                Click(Button(Top, "新增"));
                Assert.Equal("新增积分设置", Dialog<EditSetJiFenDuiXianViewModel>(rules.TitleView).Title);
                Find<Entry>(rules.TitleView, e => e.Placeholder == "积分").Text = points;
                Find<Entry>(rules.TitleView, e => e.Placeholder == "兑现金额").Text = cash;
                Click(Button(rules.TitleView, "保存"));
            }
            Assert.Equal(new[] { (100, 10m), (200, 25m) }, rules.SetJiFens.Select(x => (x.积分, x.兑现金额)));

            Tap(Find<ListView>(Top), 1);
            var change = Dialog<EditSetJiFenDuiXianViewModel>(rules.TitleView);
            Assert.Equal("修改积分设置", change.Title);
            Assert.Equal(200, change.积分设置.积分);
            change.积分设置.兑现金额 = 30m;
            change.Save_Command.Execute(null);

            Assert.Equal(new[] { (100, 10m), (200, 30m) }, rules.SetJiFens.Select(x => (x.积分, x.兑现金额)));
        }

        [Fact]
        public void A_failed_query_shows_the_error_and_an_empty_list()
        {
            OpenMenu("积分兑现设置");
            var rules = (SetJiFenDuiXianViewModel)Top.BindingContext;
            Click(Button(Top, "新增"));
            // Saving with both entries left blank still adds a row, so the later refresh has
            // something to clear.
            Click(Button(rules.TitleView, "保存"));
            Assert.Single(rules.SetJiFens);

            global_Set.Instance.NowDatabaseName = Path.GetTempPath();
            rules.RefreshJifen_Command.Execute(null);

            Assert.Contains("提示: ", Output.ToString());
            // Unlike the bank list, a failed query here is expected to empty the list rather than
            // keep the old rows.
            Assert.Empty(rules.SetJiFens);
        }
    }
}
