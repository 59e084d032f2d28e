/*
 * Page whose seven button handlers each store a marker entry in the app-wide
 * Application.Current.Properties dictionary and then push a new Decription page. On Android it
 * also asks platform code, through DependencyService, for interstitial ads: a video ad when the
 * page is built, and a static or video ad on each click. Entries are only added here, never
 * removed, so a key stays set for later clicks.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace App2
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Demo : ContentPage
    {
        /// <summary>
        /// The video ad is requested on every construction, so each new Demo page triggers one.
        /// </summary>
        public Demo()
        {
            InitializeComponent();
            
            // Other platforms skip the DependencyService lookup entirely.
            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IAdInterstitialVideo>().ShowAdVideo();
            }

        }
        /// <summary>
        /// Unlike the other handlers, this one requests its ad before navigating rather than after
        /// the push completes.
        /// </summary>
        public async void Button_Clicked_1(object sender, System.EventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IAdInterstitial>().ShowAd();
            }
            // Add throws on a key that already exists, so this guard lets the button be clicked
            // again; the stored value is set once and then left unchanged.
            if (!Application.Current.Properties.ContainsKey("Button1"))
            {
                Application.Current.Properties.Add("Button1", "Button1Desc");
            }

            // Each click pushes a new Decription instance, so two clicks stack two pages.
            await Navigation.PushAsync(new Decription());


        }

        public async void Button_Clicked_2(object sender, System.EventArgs e)
        {
            if (!Application.Current.Properties.ContainsKey("Button2"))
            {
                Application.Current.Properties.Add("Button2", "Button2Desc");
            }

            // Because PushAsync is awaited first, the ad request runs only after navigation
            // finishes.
            await Navigation.PushAsync(new Decription());
            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IAdInterstitialVideo>().ShowAdVideo();
            }



        }
        public async void Button_Clicked_3(object sender, System.EventArgs e)
        {
            if (!Application.Current.Properties.ContainsKey("Button3"))
            {
                Application.Current.Properties.Add("Button3", "Button3Desc");
            }

            await Navigation.PushAsync(new Decription());
            // Buttons 3 and 4 request the static interstitial, while 2, 5, 6 and 7 request the
            // video one.
            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IAdInterstitial>().ShowAd();
            }
        }

        public async void Button_Clicked_4(object sender, System.EventArgs e)
        {
            if (!Application.Current.Properties.ContainsKey("Button4"))
            {
                Application.Current.Properties.Add("Button4", "Button4Desc");
            }
            await Navigation.PushAsync(new Decription());

			if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IAdInterstitial>().ShowAd();
            }
        }

        public async void Button_Clicked_5(object sender, System.EventArgs e)
        {

            if (!Application.Current.Properties.ContainsKey("Button5"))
            {
                Application.Current.Properties.Add("Button5", "Button5Desc");
            }

            await Navigation.PushAsync(new Decription());
            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IAdInterstitialVideo>().ShowAdVideo();
            }
        }
        public async void Button_Clicked_6(object sender, System.EventArgs e)
        {

            if (!Application.Current.Properties.ContainsKey("Button6"))
            {
                Application.Current.Properties.Add("Button6", "Button6Desc");
            }

            await Navigation.PushAsync(new Decription());
            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IAdInterstitialVideo>().ShowAdVideo();
            }
        }

        public async void Button_Clicked_7(object sender, System.EventArgs e)
        {

            if (!Application.Current.Properties.ContainsKey("Button7"))
            {
                Application.Current.Properties.Add("Button7", "Button7Desc");
            }

            await Navigation.PushAsync(new Decription());
            // Same sequence as buttons 5 and 6: store the key, navigate, then request a video ad.
            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IAdInterstitialVideo>().ShowAdVideo();
            }
        }

    }




}
