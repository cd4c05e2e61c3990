/*
 * Read-only summary of a group with its policy link. All values have private setters.
 */
using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupResponseGroup
    {
        /// <summary>
        /// A long count, not a collection. It reads 0 when never set, which matches a group with no
        /// endpoints.
        /// </summary>
        public long Endpoints {
            get;
            private set;
        }

        public string GroupCode {
            get;
            private set;
        }

        public string GroupId {
            get;
            private set;
        }

        public string GroupName {
            get;
            private set;
        }

        public string GroupDescription {
            get;
            private set;
        }

        /// <summary>
        /// Paired with GroupPolicyName; nothing here keeps the two in step.
        /// </summary>
        public string GroupPolicyId {
            get;
            private set;
        }

        public string GroupPolicyName {
            get;
            private set;
        }
    }
}
