using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// Request to change the access level of one administrator of the GSM. GsmKey and UserId go
    /// into the path.
    /// </summary>
    public class EditGsmAdminRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey { get; set; }
        [Required]
        public string UserId { get; set; }
        /// <summary>
        /// Nullable so that Required rejects a missing level, which a plain int would default to
        /// zero.
        /// </summary>
        [Required]
        public int? AccessLevel { get; set; }
    }
}
