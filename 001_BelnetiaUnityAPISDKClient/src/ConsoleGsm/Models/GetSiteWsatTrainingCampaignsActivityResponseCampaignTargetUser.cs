/*
 * One user assigned a training campaign. Complete is a plain bool, so an unset value reads false.
 */
using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteWsatTrainingCampaignsActivityResponseCampaignTargetUser
    {
        public string Email {
            get;
            private set;
        }

        public bool Complete {
            get;
            private set;
        }
    }
}
