/*
 * Request model that gives endpoints a policy. The GSM key, site ID and policy ID are required,
 * while the endpoints list is optional.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class SetSiteEndpointsPolicyRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string SiteId { get; set; }
        public string EndpointsList { get; set; }
        [Required]
        public string PolicyId { get; set; }
    }
}
