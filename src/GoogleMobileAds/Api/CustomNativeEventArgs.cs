using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Provides access to the native custom template ad that generated this notification.
    /// </summary>
    public class CustomNativeEventArgs : EventArgs
    {
        /// <summary>Gets the native ad object.</summary>
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
