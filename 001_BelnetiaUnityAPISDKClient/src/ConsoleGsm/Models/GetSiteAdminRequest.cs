/*
 * Request for one site admin, identified by GsmKey, SiteId and UserId. All three are required and
 * must be non-empty to validate.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class GetSiteAdminRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }

        [Required]
        public string UserId { get; set; }
    }
}
