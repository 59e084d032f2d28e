using System;
using System.IO;
using System.Linq;
using FormsHost;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App2.Tests
{
    /// <summary>Sets up the stand-in phone and collects what it prints (ads and alerts).</summary>
    public abstract class PhoneTest
    {
        protected readonly StringWriter output = new StringWriter();

        protected PhoneTest()
        {
            Phone.SetUp();
            Console.SetOut(output);
        }

        /// <summary>
        /// Keeps trimmed lines ending in " ad]", so interstitial, video and native ads but not
        /// alerts, joined by spaces. Clearing the builder afterwards makes the next call see only
        /// what came later, which is why tests call Ads() bare to drop earlier ads.
        /// </summary>
        protected string Ads()
        {
            var ads = output.ToString().Split('\n').Select(line => line.Trim()).Where(line => line.EndsWith(" ad]"));
            output.GetStringBuilder().Clear();
            return string.Join(" ", ads);
        }
    }

    public class GuideTests : PhoneTest
    {

        [Fact]
        public void StartOpensTheTopicListWithItsAds()
        {
            var app = new App();

            var demo = Assert.IsType<Demo>(((NavigationPage)app.MainPage).CurrentPage);
            Assert.Equal("Telegram Guide", demo.Title);
            var views = ((StackLayout)demo.Content).Children;
            Assert.Equal(7, views.OfType<Button>().Count());
            Assert.Equal(2, views.OfType<AdBanner>().Count());
            Assert.Equal("[video ad]", Ads());
        }

        [Fact]
        public void EachTopicShowsItsOwnPageAndCanBePickedAgain()
        {
            var screen = new Screen(new App());
            // Drops the video ad that App prints on start, so the next check counts only what the
            // tap brings.
            Ads();

            screen.Run("tap Telegram Introduction");
            Assert.Equal("Telegram Introduction", screen.Shown.Title);
            Assert.Contains("Instant messaging apps", screen.Show());
            Assert.Contains("[image img1.png]", screen.Show());
            Assert.Equal("[interstitial ad] [interstitial ad]", Ads());
            Assert.Empty(Application.Current.Properties);

            screen.Run("back");
            screen.Run("tap Chatting in Telegram");
            Assert.Equal("Chatting in Telegram", screen.Shown.Title);
            Assert.Contains("[image img2.jpeg]", screen.Show());
            Assert.Equal("[interstitial ad] [interstitial ad] [video ad]", Ads());

            screen.Run("back");
            screen.Run("tap Telegram Introduction");
            Assert.Equal("Telegram Introduction", screen.Shown.Title);
        }

        [Fact]
        public void BackFromATopicShowsAnAdAndReturnsToTheList()
        {
            var app = new App();
            var screen = new Screen(app);
            screen.Run("tap Using Bots in Telegram");
            Ads();

            screen.Run("back");

            Assert.IsType<Demo>(screen.Shown);
            Assert.Single(app.MainPage.Navigation.NavigationStack);
            Assert.Equal("[interstitial ad]", Ads());
        }

        [Fact]
        public void StartButtonOpensTheTopicListAndAVideoAd()
        {
            var app = new App();
            app.MainPage = new NavigationPage(new StartApp());
            var screen = new Screen(app);
            Ads();

            screen.Run("tap Start");

            Assert.IsType<Demo>(screen.Shown);
            Assert.Equal("[video ad] [video ad]", Ads());
        }

        [Fact]
        public void TopicPageWithoutAPickLeavesItsContentUnset()
        {
            new App();
            // new App() comes first because it sets Application.Current; clearing Properties then
            // leaves Decription with no stored pick to read.
            Application.Current.Properties.Clear();

            var page = new Decription();

            Assert.Null(page.Title);
            Assert.Null(page.FindByName<Label>("lblDesc").Text);
            Assert.Null(page.FindByName<Image>("imgsnap").Source);
        }
    }
}
