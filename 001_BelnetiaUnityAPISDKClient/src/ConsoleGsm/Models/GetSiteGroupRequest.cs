/*
 * Identifies a single group within a site by three caller-set values. Each is marked required for
 * DataAnnotations validation, which by default rejects null, empty and whitespace strings.
 */
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupRequest : UnityAPIRequest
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
    }
}
