using System;
using Xamarin.Forms;

namespace Frame
{
    public static class Service_硬件访问
    {
        /// <summary>Hands the number to the phone's dialer.</summary>
        public static void PlacePhoneCall(string number)
        {
            Device.OpenUri(new Uri("tel:" + number));
        }
    }
}
