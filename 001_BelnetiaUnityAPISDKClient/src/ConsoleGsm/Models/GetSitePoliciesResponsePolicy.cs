/*
 * Read-only description of one site policy: identity, creation date, state flags and type.
 */
using System;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSitePoliciesResponsePolicy
    {
        public string PolicyId {
            get;
            private set;
        }

        /// <summary>
        /// Nullable; null marks an unknown creation date.
        /// </summary>
        public DateTime? DateCreated {
            get;
            private set;
        }

        public string PolicyName {
            get;
            private set;
        }

        /// <summary>
        /// LivePolicy, PendingPolicy and the other bools read false when never set. Nothing here
        /// stops live and pending from both being true.
        /// </summary>
        public bool LivePolicy {
            get;
            private set;
        }

        public bool PendingPolicy {
            get;
            private set;
        }

        public string PolicyDescription {
            get;
            private set;
        }

        public bool Deleted {
            get;
            private set;
        }

        public bool Canned {
            get;
            private set;
        }

        public bool DefaultSetting {
            get;
            private set;
        }

        public bool GlobalPolicy {
            get;
            private set;
        }

        /// <summary>
        /// Kept as a free string; no set of values is checked here.
        /// </summary>
        public string PolicyType {
            get;
            private set;
        }
    }
}
