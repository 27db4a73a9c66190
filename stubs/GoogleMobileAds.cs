// Stand-in for the mobile ads SDK, which is outside code not on these machines: the types that
// src/GoogleMobileAds/Common/ClientInterfaces.cs names, and nothing behind them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
