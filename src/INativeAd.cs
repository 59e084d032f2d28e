/*
 * Declares a platform hook for showing a native ad.
 */
namespace App2
{
    public interface INativeAd
    {
        void ShowAd();
    }
}
