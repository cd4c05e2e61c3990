/*
 * Request naming one admin by UserId under a GsmKey; both are required.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class GetGsmAdminRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string UserId { get; set; }
    }
}
