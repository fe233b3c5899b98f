using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>Class representing a reward received by a user.</summary>
    public class Reward : EventArgs
    {
        /// <summary>Gets the reward type. </summary>
        public String Type { get; set; }

        /// <summary>Gets the reward amount.</summary>
        public double Amount { get; set; }
    }
}
