using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleAccess.Models
{
    /// <summary>
    /// GetAddAdminStatus request
    /// </summary>
    public class GetAddAdminStatusRequest : UnityAPIRequest
    {
        /// <summary>
        /// The GSM key
        /// </summary>
        [Required]
        public string GsmKey { get; set; }

        /// <summary>
        /// The email address to add as an admin to the GSM.
        /// </summary>
        [Required]
        public string UserEmail { get; set; }

        /// <summary>
        /// The confirmed email address to add as an admin to the GSM.
        /// </summary>
        [Required]
        public string ConfirmEmail { get; set; }
    }
}
