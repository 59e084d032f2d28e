/*
 * Declares a platform hook for showing a video interstitial ad.
 */
namespace App2
{
    public interface IAdInterstitialVideo
    {
        void ShowAdVideo();
    }
}
