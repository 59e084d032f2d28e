/*
 * Page that greets with the given user name and shows ads from platform-registered implementations
 * when its buttons are tapped.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace App2
{
    public partial class MainPage : ContentPage
    {
        public MainPage(string UserName)
        {
            InitializeComponent();
            // The alert title is the name the page was built with.
            DisplayAlert(UserName, "Desc", "OK");
        }

        private void NavigateButton_OnClicked(object sender, EventArgs e)
        {
            // DependencyService.Get returns the platform implementation registered for the
            // interface.
            DependencyService.Get<IAdInterstitial>().ShowAd();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            DependencyService.Get<INativeAd>().ShowAd();
        }


    }
}
