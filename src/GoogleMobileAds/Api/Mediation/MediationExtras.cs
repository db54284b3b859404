/*
 * Base class for ad mediation extras: subclasses name the Android and iOS builder classes, and
 * each instance starts with an empty key/value map of request parameters.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
    public abstract class MediationExtras
    {
        // The GMA SDK calls this method to retrieve the android mediation extra builder class name.
        public abstract string AndroidMediationExtraBuilderClassName { get; }

        // The GMA SDK calls this method to retrieve the ios mediation extra builder class name.
        public abstract string IOSMediationExtraBuilderClassName { get; }

        // Extra key/value parameters that are to be included in the ad request.
        public Dictionary<string, string> Extras { get; protected set; }

        public MediationExtras()
        {
            // Creating the map here means Extras is never null, and only subclasses can replace it
            // through the protected setter.
            Extras = new Dictionary<string, string>();
        }
    }
}
