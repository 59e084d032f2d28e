/*
 * Start page whose button pushes the Demo page and, on Android only, also shows a video
 * interstitial ad from the platform implementation.
 */
using System;
using System.Net.Http;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;


namespace App2
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartApp : ContentPage
    {
        public StartApp()
        {
            InitializeComponent();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // PushAsync is not awaited, so the ad call below runs while navigation is still under
            // way.
            Navigation.PushAsync(new Demo());
            // Other platforms navigate without showing the video ad.
            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IAdInterstitialVideo>().ShowAdVideo();
            }
        }
    }
}
