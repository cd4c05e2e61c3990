/*
 * Request to deactivate a group's endpoints. GsmKey, SiteId and GroupId are all required, so each
 * must be non-empty to validate.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class DeactivateSiteGroupEndpointsRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }

        [Required]
        public string GroupId { get; set; }
    }
}
