/*
 * Request carrying only the required GsmKey, used to list its admins.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.ComponentModel.DataAnnotations;

    public class GetGsmAdminsRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
    }
}
