/*
 * Carries a rewarded ad's reward type and amount as event data; it derives from EventArgs so
 * standard event handlers can receive it.
 */
using System;
using GoogleMobileAds.Api.Mediation;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        /// <summary>
        /// Gets the type of the reward set from the AdMob console.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets the amount of the reward set from the AdMob console.
        /// </summary>
        public double Amount { get; set; }
    }
}
