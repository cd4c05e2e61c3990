using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// Request to add one administrator to one site. GsmKey and SiteId go into the path; UserId
    /// and AccessLevel travel in the body.
    /// </summary>
    public class AddSiteAdminRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string SiteId { get; set; }
        [Required]
        public string UserId { get; set; }
        /// <summary>
        /// Nullable so that Required rejects a missing level, which a plain int would default to
        /// zero.
        /// </summary>
        [Required]
        public int? AccessLevel { get; set; }
    }
}
