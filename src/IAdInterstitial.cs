namespace App2
{
    /// <summary>
    /// Show ad interstitial text based ads on initial loading of the page
    /// </summary>
    public interface IAdInterstitial
    {
        /// <summary>
        /// Resolved through DependencyService; only the Android paths of Decription call it.
        /// Resolved through DependencyService when MainPage's "Second Page" button is clicked.
        /// </summary>
        void ShowAd();

    }
}
