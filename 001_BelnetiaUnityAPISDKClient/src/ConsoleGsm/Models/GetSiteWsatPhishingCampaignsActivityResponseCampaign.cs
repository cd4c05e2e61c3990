/*
 * Read-only results of one phishing campaign in a site: launch date, user totals and per-user
 * outcomes.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteWsatPhishingCampaignsActivityResponseCampaign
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
        /// TotalUsers. For example, 10 users with 3 clicks stays 10 and 3 whatever the list holds.
        /// </summary>
        public int TotalClicked {
            get;
            private set;
        }

        public IEnumerable<GetSiteWsatPhishingCampaignsActivityResponseCampaignTargetUser> TargetUsers {
            get;
            private set;
        } = new List<GetSiteWsatPhishingCampaignsActivityResponseCampaignTargetUser>();
    }
}
