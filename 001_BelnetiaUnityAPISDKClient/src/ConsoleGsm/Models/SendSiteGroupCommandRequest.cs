/*
 * Request model for a command sent to one site group. The GSM key, site ID, group ID and command
 * are required, while the parameters are an optional string.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class SendSiteGroupCommandRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string SiteId { get; set; }
        [Required]
        public string GroupId { get; set; }
        [Required]
        public string Command { get; set; }
        public string Parameters { get; set; }
    }
}
