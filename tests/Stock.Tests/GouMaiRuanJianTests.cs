/*
 * Tests the 购买软件 page and the expiry reminder. A shop button pushes a web page loading that shop's
 * address. The reminder, shown through Service_界面跳转.ShowWindows, displays its message and sends a
 * tel: address to the host on 拨打电话.
 */
using System.Threading.Tasks;
using Frame;
using Xamarin.Forms;
using Xunit;

namespace Stock.Tests
{
    public class GouMaiRuanJianTests : AppTest
    {
        [Fact]
        public void A_shop_address_opens_in_the_web_page()
        {
            OpenMenu("购买软件");

            Click(Button(Top, "淘宝"));

            var page = Assert.IsType<MyWebViewPageView>(Top);
            Assert.Equal("https://shop.example/", ((UrlWebViewSource)Find<WebView>(page).Source).Url);
        }

        [Fact]
        public async Task The_expiry_reminder_shows_its_message_and_places_its_call()
        {
            await Service_界面跳转.ShowWindows(typeof(DaoQiTiXingViewModel), "软件将于三天后到期", false, "到期提醒");

            Assert.NotNull(Find<Label>(Top, l => l.Text == "软件将于三天后到期"));
            Click(Button(Top, "拨打电话"));
            Assert.Contains("打开: tel:4000000000", Output.ToString());
        }
    }
}
