// Stand-in for the Google Mobile Ads plug-in's types that src/GoogleMobileAds/Common names. The ad
// service is not rebuilt and nothing in the game calls it, so they are empty.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }
}
