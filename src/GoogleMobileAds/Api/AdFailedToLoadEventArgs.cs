using System;

namespace GoogleMobileAds.Api
{
    /// <summary>Provides access to information specific to a failed ad request.</summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>Gets the message.</summary>
        public String Message { get; set; }
    }
}
