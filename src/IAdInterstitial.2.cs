namespace App2
{
    /// <summary>
    /// Resolved through DependencyService when MainPage's "Second Page" button is clicked.
    /// </summary>
    public interface IAdInterstitial
    {
        void ShowAd();
    }
}
