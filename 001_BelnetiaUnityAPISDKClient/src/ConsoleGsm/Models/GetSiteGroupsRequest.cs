/*
 * Lists all groups of a site. Both caller-set values are marked required, so validation rejects
 * null, empty or whitespace strings.
 */
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupsRequest : UnityAPIRequest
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
    }
}
