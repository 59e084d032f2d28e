/*
 * Shows one Telegram how-to topic, chosen by which "ButtonN" key is in
 * Application.Current.Properties when the page is built. The constructor tests the keys in a fixed
 * order and clears the whole dictionary on the first match. It then fills lblDesc, imgsnap and
 * Title for that topic; if no key matches, those controls keep whatever the XAML gives them. On
 * Android an interstitial ad is requested through DependencyService both on construction and when
 * back is pressed. The page expects to be pushed inside the NavigationPage that App installs,
 * since it recolors that page's bar.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App2
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Decription : ContentPage
    {

        /// <summary>
        /// Name of the application
        /// </summary>
        const string APP_NAME = "App Log";

        /// <summary>
        /// The topic is chosen once, here, so the key must be stored in Properties before this page
        /// is created; later changes to Properties are not seen by an existing instance.
        /// </summary>
        public Decription()
        {
            // Must run first, because it creates lblDesc and imgsnap from the XAML, and the
            // branches below write to them.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, true);
            // The statement after this casts MainPage to NavigationPage and throws
            // InvalidCastException if the app's main page is ever another type.
            NavigationPage.SetHasBackButton(this, true);

            ((NavigationPage)Application.Current.MainPage).BarBackgroundColor = Color.FromHex("#87ceeb");

            //Show Ad interstitial
            if (Device.RuntimePlatform == Device.Android)
            {
                // Get returns the platform implementation registered for IAdInterstitial; if none
                // is registered it returns null and this call throws, which would abort the
                // constructor.
                DependencyService.Get<IAdInterstitial>().ShowAd();

            }//end if platform is android

            //Confirm if the properties list has an entry


            if (Application.Current.Properties.ContainsKey("Button1"))
            {
                // Clear removes every stored key, not only Button1, so the same topic is not shown
                // again unless a key is set anew. For example, with Button1 and Button4 both
                // stored, only this branch runs and both keys are gone afterward.
                Application.Current.Properties.Clear();
                lblDesc.Text = "Instant messaging apps have been on the rise since they burst on to the scene. Whatsapp has been a dominant instant messaging app although it’s beginning to face competition from other apps. One of such apps giving Whatsapp a run for it’s money is Telegram.\n\nTelegram is a cloud based instant messaging and voice over internet protocol service developed by Telegram Messenger with over 100 million users. With Telegram, users can send messages and exchange photos, videos, stickers, audio and files of any type." +
                    "It being cloud - based means you can seamlessly move your conversations between your smartphone, tablet and even your desktop.\n\nWith Telegram comes private chatting which allows users to enter secret chats that are encrypted end-to-end for extra security. One of its advantages, at least so far is that there are no ads and it’s completely free.\n\n";
                // A string converts implicitly to an ImageSource, so this name is looked up as a
                // file among the platform's bundled resources.
                imgsnap.Source = "img1.png";
                Title = "Telegram Introduction";
            }//end contains

            else if (Application.Current.Properties.ContainsKey("Button2"))
            {
                {
                    Application.Current.Properties.Clear();
                    lblDesc.Text = "To start a secret chat, here are the steps to follow. From the Menu tab, select the option that says New Secret Chat and then select a friend’s name. Any messages sent in this window are encrypted, meaning that no one else will have access to the chat, even Telegram. You can send texts, media and documents just like you would in a regular chat.\n\n" +
                        "And just like with Gmail’s new feature, you can also choose to make secret chat messages self-destruct, which means they’re securely erased after a set time. In a secret chat, tap on your friend’s name at the top of the screen > tap the Info button > and go into the Self-Destruct Timer settings. Choose one second, two seconds, five seconds, one minute, one hour, one day or one week. One other thing about the secret chat is that you can’t take screenshots. Impressive right?\n\n";
                    // This is img1.jpeg, not the img1.png used by the Button1 topic; both names
                    // must exist as resources.
                    imgsnap.Source = "img1.jpeg";
                    Title = "Private Chatting in Telegram";
                }

            }//end contains

            else if (Application.Current.Properties.ContainsKey("Button3"))
            {
                // Trace: with only Button3 stored, the Button1 and Button2 tests fail and this one
                // matches, so the page shows img4.jpeg under the title Sharing Media in Telegram.
                Application.Current.Properties.Clear();
                lblDesc.Text = "You can send a photo, Web image, video, document, contact or your current location using Telegram. Tap the paperclip icon next to the chat text field and choose the type of information you want to send.\n\nYou can choose to immediately take a photo or video, or select one from your library. There’s also an option to search the Web for an image, which opens a search prompt that shows only image results.\n\n" +
                    "To send your current location to a friend, select the Location option and approve that app’s access to your current location. Your friend will then be sent an interactive map with you as a pin, which can be useful for finding each other when out and about. There’s also the option to share documents and contacts.\n\n";
                imgsnap.Source = "img4.jpeg";
                Title = "Sharing Media in Telegram";
            }//end contains

            else if (Application.Current.Properties.ContainsKey("Button4"))
            {
                Application.Current.Properties.Clear();
                lblDesc.Text = "You are allowed to adjust your chat background. In the Menu tab, tap on settings then click on chat background. It has a large selection of images to choose from, allowing you to customize the look and feel of your chats. There is also the option to select an image from your photo library to use as a background for a more personal touch.\n\n" +
                    "You can also change themes from default to black or blue. This can be useful when using the app at different times.In case it’s night, you can adjust to black to have a night mode on  the app. In the settings tab on the Menu, select themes and select from default, blue or black.\n\n";
                imgsnap.Source = "img3.jpeg";
                Title = "Changing your User Interface";
            }//end contains

            else if(Application.Current.Properties.ContainsKey("Button5"))
            {
                Application.Current.Properties.Clear();
                lblDesc.Text = "The number of members of a group on Telegram is limited to 5000. The number of potential channel members is unlimited so it depends on you how large your audience will be. New members who join your channel can see the entire message history.\n\n" +
                    "To create a group, Go to Menu, tap on new group, tap to add members.\n\nTo create a channel, Go to Menu and Choose ‘New Channel’ Now choose, if your channel will be public or private. Public channels have usernames and they can be found in Telegram search or by t.me/link published anywhere." +
                    "With a private channel, users can be added by an admin only.You can add a link to your private channel and it will become public.\n\n";
                imgsnap.Source = "";
                Title = "Telegram Groups and Channels";
            }//end contains

            else if (Application.Current.Properties.ContainsKey("Button7"))
            {
                // Button7 is tested before Button6, so if both keys were stored this topic wins
                // and the clear also discards Button6.
                Application.Current.Properties.Clear();
                lblDesc.Text = "Using bots on your freshly created channel will help you interact with your channel subscribers, schedule publications and monitor your channel performance.\n\nThere are two types of bots: External bots are usually added by channel admins and they help you to manage the channel. Inline bots are created right from the channel using the commands.\n\n" +
                   "These bots can be used to vote like and comment in channels.\n\nFor those who want a relatively uncrowded messaging app, Telegram is a great option for you.It’s major advantage is the cloud based service and it’s ability to have large groups.For us at Dignited, Telegram is the major communication tool among team members." +
                    "Have you used Telegram before, do you currently use Telegram, share with us your experience.\n\n";
                imgsnap.Source = "";
                Title = "Using Bots in Telegram";
            }//end contains

            else if (Application.Current.Properties.ContainsKey("Button6"))
            {
                // Last test: when no ButtonN key matches, no branch runs, Properties is left
                // untouched and the controls keep their XAML values.
                Application.Current.Properties.Clear();
                lblDesc.Text = "Telegram can automatically search your contacts for friends who use it but after you have granted the app permission to access your address book. Just tap the Menu tab, then the Contacts tab at the left of the screen, you will be shown a list of your friends who use the app followed by contacts currently not signed up to use it. You can send an invite to join a chat by tapping on a friend’s name that’s not yet using the app and you will use any of the options to send the invite link.\n\n" +
                    "To start a regular chat, select a friend who has a Telegram account to start a new chat. Similar to all other traditional texting apps, there’s a text field at the bottom of the screen that’s used to type messages.\n\n";
                imgsnap.Source = "img2.jpeg";
                Title = "Chatting in Telegram";
            }//end contains
        }//end constructor

        /// <summary>
        /// Returning false lets the base behavior handle the press and pop this page, so the ad
        /// request runs first but does not stop the page from closing.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // This is the same request as in the constructor, so on Android one visit can
                // trigger two ad requests: one on entry and one on leaving by back.
                DependencyService.Get<IAdInterstitial>().ShowAd();

            }//end if platform is android
            return false;
        }//end function

        


        void PlayStopButton(Object sender, EventArgs e)
        {
            
            
        }//end function

        

        void Button_Clicked(object sender, EventArgs e)
        {
            
        }//end function

        
    }//end class
}//end namespace
