/*
 * Read-only detail of one site: identity, endpoint and seat counts, state flags with who set them,
 * billing strings, policy link, contact emails, access level and licensed modules. Counts and
 * flags are non-nullable, so each reads 0 or false when never set. EndDate is the only nullable
 * value-type member and reads null when absent. The module collection starts empty.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteResponseSite
    {
        public string SiteId {
            get;
            private set;
        }

        public string SiteName {
            get;
            private set;
        }

        public string SiteType {
            get;
            private set;
        }

        public int TotalEndpoints {
            get;
            private set;
        }

        /// <summary>
        /// An int count that reads 0 when unset.
        /// </summary>
        public int PCsInfected24 {
            get;
            private set;
        }

        public string AccountKeyCode {
            get;
            private set;
        }

        /// <summary>
        /// DevicesAllowed and MobileSeats are separate ints, with no check against TotalEndpoints.
        /// </summary>
        public int DevicesAllowed {
            get;
            private set;
        }

        public int MobileSeats {
            get;
            private set;
        }

        /// <summary>
        /// Deactivated pairs with DeactivatedBy, and Suspended with SuspendedBy. Nothing here keeps
        /// a flag and its name in step.
        /// </summary>
        public bool Deactivated {
            get;
            private set;
        }

        public bool Suspended {
            get;
            private set;
        }

        public DateTime? EndDate {
            get;
            private set;
        }

        public bool Device {
            get;
            private set;
        }

        public bool Infect {
            get;
            private set;
        }

        public string BillingCycle {
            get;
            private set;
        }

        /// <summary>
        /// Kept as a string, not a date, so nothing here parses it.
        /// </summary>
        public string BillingDate {
            get;
            private set;
        }

        public string CompanyComments {
            get;
            private set;
        }

        public string DeactivatedBy {
            get;
            private set;
        }

        public string SuspendedBy {
            get;
            private set;
        }

        public string CreatedBy {
            get;
            private set;
        }

        public bool GlobalPolicies {
            get;
            private set;
        }

        public bool GlobalOverrides {
            get;
            private set;
        }

        public bool GlobalAlerts {
            get;
            private set;
        }

        public bool AllKeysExpired {
            get;
            private set;
        }

        public string Description {
            get;
            private set;
        }

        public string PolicyId {
            get;
            private set;
        }

        public string PolicyName {
            get;
            private set;
        }

        public string PolicyDescription {
            get;
            private set;
        }

        /// <summary>
        /// A single string; nothing here splits it into separate addresses.
        /// </summary>
        public string Emails {
            get;
            private set;
        }

        /// <summary>
        /// A plain int; no range is checked here.
        /// </summary>
        public int AccessLevel {
            get;
            private set;
        }

        /// <summary>
        /// Empty by default, so a site with no modules set enumerates nothing.
        /// </summary>
        public IEnumerable<GetSiteResponseSiteModule> Modules {
            get;
            private set;
        } = new List<GetSiteResponseSiteModule>();
    }
}
