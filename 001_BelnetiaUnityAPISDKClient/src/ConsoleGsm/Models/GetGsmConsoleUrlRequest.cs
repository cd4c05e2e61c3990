/*
 * Request carrying only the required GsmKey, used for a console URL lookup.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class GetGsmConsoleUrlRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
    }
}
