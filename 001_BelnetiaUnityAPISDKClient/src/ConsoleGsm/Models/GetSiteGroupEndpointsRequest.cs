/*
 * Caller-filled parameters for paging through the endpoints of one group in a site. The three
 * identifiers are marked required; sorting and paging are optional.
 */
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupEndpointsRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey {
            get;
            set;
        }

        [Required]
        public string SiteId {
            get;
            set;
        }

        [Required]
        public string GroupId {
            get;
            set;
        }

        public string Order {
            get;
            set;
        }

        public string OrderDirection {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so null means the caller gave no page size, which is distinct from an explicit
        /// 0.
        /// </summary>
        public int? PageSize {
            get;
            set;
        }

        public int? PageNr {
            get;
            set;
        }
    }
}
