/*
 * Request model carrying a GSM key and user ID, both marked Required for validation.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class RemoveGsmAdminRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string UserId { get; set; }
    }
}
