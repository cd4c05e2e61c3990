/*
 * Training campaign activity for a site: a campaign type string, the echoed date window and the
 * campaign list.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteWsatTrainingCampaignsActivityResponse : UnityAPIResponse
    {
        public string CampaignType {
            get;
            private set;
        }

        public DateTime? StartDate {
            get;
            private set;
        }

        public DateTime? EndDate {
            get;
            private set;
        }

        /// <summary>
        /// Starts as an empty list, so a fresh instance enumerates nothing instead of null.
        /// </summary>
        public IEnumerable<GetSiteWsatTrainingCampaignsActivityResponseCampaign> Campaigns {
            get;
            private set;
        } = new List<GetSiteWsatTrainingCampaignsActivityResponseCampaign>();
    }
}
