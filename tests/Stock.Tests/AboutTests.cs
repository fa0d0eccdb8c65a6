/*
 * Exercises the page behind the 关于 menu button. The first test checks the labels built from global
 * settings, and that a hotline button's tel: address reaches the host, which prints it to Output.
 * The second opens 银行管理 so that its query is logged, goes back, and expects the debug-log dialog
 * to list that call as successful.
 */
using System;
using Frame;
using Xamarin.Forms;
using Xunit;

namespace Stock.Tests
{
    public class AboutTests : AppTest
    {
        [Fact]
        public void About_shows_the_settings_and_a_hotline_reaches_the_dialer()
        {
            OpenMenu("关于");

            Assert.NotNull(Find<Label>(Top, l => l.Text == "本机号: 1"));
            // The expected name is the fresh temp database file that the AppTest constructor sets
            // for each test.
            Assert.NotNull(Find<Label>(Top, l => l.Text == "账套: " + global_Set.Instance.NowDatabaseName));
            Assert.NotNull(Find<Label>(Top, l => l.Text == "客户端编号: " + Environment.MachineName));
            Assert.NotNull(Find<Label>(Top, l => l.Text == "软件版本号: 3.69"));
            Click(Button(Top, "售后热线2"));
            Assert.Contains("打开: tel:555-0102", Output.ToString());
        }

        [Fact]
        public void Debug_log_lists_the_note_of_a_business_call()
        {
            OpenMenu("银行管理");
            Top.SendBackButtonPressed();
            OpenMenu("关于");

            Click(Button(Top, "调试日志"));

            var about = (AboutViewModel)Top.BindingContext;
            Assert.True(about.TitleView.IsShowDialog);
            var log = Dialog<InterNetNoteViewModel>(about.TitleView);
            Assert.Contains(log.InterNetNotes, note => note.调用 == "Query_资产" && note.结果 == "成功");
        }
    }
}
