/*
 * One targeted user of a phishing campaign. Clicked is a plain bool, so an unset value reads
 * false.
 */
using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteWsatPhishingCampaignsActivityResponseCampaignTargetUser
    {
        public string Email {
            get;
            private set;
        }

        public bool Clicked {
            get;
            private set;
        }
    }
}
