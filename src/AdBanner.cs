using Xamarin.Forms;

namespace App2
{
    /// <summary>
    /// Carries only a Size here; Decription.xaml places one with Size set to Standardbanner.
    /// </summary>
    public class AdBanner : View
    {
        /// <summary>
        /// Banner sizes with the default being Standardbanner and others Largebanner, MediumRectangle, FullBanner, Leaderboard, SmartBannerPortrait.
        /// </summary>
        public enum Sizes
        {
            /// <summary>
            /// Listed first, so it is the default whenever Size is never set.
            /// </summary>
            Standardbanner,
            LargeBanner,
            MediumRectangle,
            FullBanner,
            Leaderboard,
            SmartBannerPortrait
        }

        /// <summary>
        /// Banner sizes with the default being Standardbanner and others Largebanner, MediumRectangle, FullBanner, Leaderboard, SmartBannerPortrait.
        /// </summary>
        public Sizes Size { get; set; }
    }
}
