/*
 * Looks up sites by a site key code under a key. Both are required, so validation rejects null,
 * empty or whitespace strings.
 */
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class LookupSiteRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey {
            get;
            set;
        }

        [Required]
        public string SiteKeycode {
            get;
            set;
        }
    }
}
