// Plain stand-in of the ad SDK's types that the interfaces in src/GoogleMobileAds/Common name; empty.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
