namespace App2
{
    /// <summary>
    /// Show ad interstitial text based ads on initial loading of the page
    /// </summary>
    public interface IAdInterstitial
    {
        /// <summary>
        /// Resolved through DependencyService; only the Android paths of Decription call it.
        /// </summary>
        void ShowAd();

    }
}
