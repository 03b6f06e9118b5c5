/*
 * Callbacks through which ad lifecycle events, from loading through closing, are raised to a
 * listener.
 */
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Ad event listener.
    /// </summary>
    internal interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
