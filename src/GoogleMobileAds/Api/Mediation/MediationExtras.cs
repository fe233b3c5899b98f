/*
 * Base for per-network mediation settings. Subclasses name the Android and iOS extra-builder
 * classes, and every instance starts with an empty string-to-string Extras map for callers to
 * fill.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api.Mediation
{
    /// <summary>
    /// Provides platform-specific additional metadata about your application to various ad networks.
    /// </summary>
    public abstract class MediationExtras
    {
        public MediationExtras()
        {
            // Creating the map here means Extras is never null on a new instance. The protected
            // setter lets only subclasses replace it.
            this.Extras = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets the built-in key-value pairs for this instance.
        /// </summary>
        /// <value>The extras.</value>
        public Dictionary<string, string> Extras { get; protected set; }

        /// <summary>
        /// Gets the inner Android Mediation Extra Builder Java Class Name.
        /// </summary>
        public abstract string AndroidMediationExtraBuilderClassName { get; }

        /// <summary>
        /// Gets the inner iOS Mediation Extra Builder Class Name.
        /// </summary>
        public abstract string IOSMediationExtraBuilderClassName { get; }
    }
}
