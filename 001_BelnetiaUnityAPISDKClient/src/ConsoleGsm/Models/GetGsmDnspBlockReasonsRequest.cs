/*
 * Request carrying only the required GsmKey to list block reasons.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class GetGsmDnspBlockReasonsRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
    }
}
