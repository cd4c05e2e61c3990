/*
 * Names the GsmKey and SiteId whose endpoints are deactivated. EndpointsList has no Required
 * attribute and may be null.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class DeactivateSiteEndpointsRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string SiteId { get; set; }

        public string EndpointsList { get; set; }
    }
}
