using Business;
using Frame;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using Acr.UserDialogs;
using Xamarin.Forms.Xaml;

namespace Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PiaoOutSelectGoodsView : BaseContentPage {
    }
}
