/*
 * Request model with a required GSM key and site ID, plus an optional endpoints list string.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class ReactivateSiteEndpointsRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string SiteId { get; set; }
        public string EndpointsList { get; set; }
    }
}
