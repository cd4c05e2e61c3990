/*
 * Request model for a command sent to site endpoints. The GSM key, site ID and command are
 * required, while the endpoints list and parameters are optional strings.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class SendSiteEndpointsCommandRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string SiteId { get; set; }
        public string EndpointsList { get; set; }
        [Required]
        public string Command { get; set; }
        public string Parameters { get; set; }
    }
}
