/*
 * Identifies a site to deactivate by GsmKey and SiteId, both required.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class DeactivateSiteRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }
    }
}
