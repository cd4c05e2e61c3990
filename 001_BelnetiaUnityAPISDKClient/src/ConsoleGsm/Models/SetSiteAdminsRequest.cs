/*
 * Request model that sets a site's admins. Each entry pairs a required user ID with a required
 * access level.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class SetSiteAdminsRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string SiteId { get; set; }
        [Required]
        public IEnumerable<SetSiteAdminsRequestAdmin> Admins { get; set; }
    }

    public class SetSiteAdminsRequestAdmin
    {
        [Required]
        public string UserId { get; set; }
        /// <summary>
        /// The level is nullable so that Required can reject a missing value; a plain int would
        /// default to 0 and pass.
        /// </summary>
        [Required]
        public int? AccessLevel { get; set; }
    }
}
