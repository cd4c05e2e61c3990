/*
 * Read-only results of one training campaign in a site: launch date, user totals and per-user
 * completion.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteWsatTrainingCampaignsActivityResponseCampaign
    {
        public string SiteId {
            get;
            private set;
        }

        public string SiteName {
            get;
            private set;
        }

        public string CampaignName {
            get;
            private set;
        }

        public DateTime? LaunchDate {
            get;
            private set;
        }

        public int TotalUsers {
            get;
            private set;
        }

        /// <summary>
        /// A stored count; nothing here derives it from TargetUsers or checks it against
        /// TotalUsers. For example, 20 users with 5 complete reads 20 and 5 whatever the list
        /// holds.
        /// </summary>
        public int TotalComplete {
            get;
            private set;
        }

        public IEnumerable<GetSiteWsatTrainingCampaignsActivityResponseCampaignTargetUser> TargetUsers {
            get;
            private set;
        } = new List<GetSiteWsatTrainingCampaignsActivityResponseCampaignTargetUser>();
    }
}
