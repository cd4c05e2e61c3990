/*
 * Request model naming a GSM key, site ID and user ID, all three marked Required.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class RemoveSiteAdminRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string SiteId { get; set; }
        [Required]
        public string UserId { get; set; }
    }
}
