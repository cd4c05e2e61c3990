/*
 * Request for one policy, selected by PolicyId under a GsmKey; both are required.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class GetGsmPolicyRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }

        [Required]
        public string PolicyId { get; set; }
    }
}
