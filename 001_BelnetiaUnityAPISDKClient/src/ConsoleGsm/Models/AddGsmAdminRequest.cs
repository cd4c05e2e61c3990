using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// Request to add an administrator to the GSM itself. Only GsmKey goes into the path; UserId
    /// and AccessLevel travel in the body.
    /// </summary>
    public class AddGsmAdminRequest : UnityAPIRequest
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
