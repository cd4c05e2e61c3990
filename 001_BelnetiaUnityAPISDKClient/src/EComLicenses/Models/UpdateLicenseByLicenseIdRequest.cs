/*
 * Request to update the license with a given numeric id, which can carry an order.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class UpdateLicenseByLicenseIdRequest : UnityAPIRequest
    {
        /// <summary>
        /// Nullable, so Required rejects an unset id instead of accepting a default 0.
        /// </summary>
        [Required]
        public long? LicenseId { get; set; }
        public UpdateLicenseByLicenseIdRequestOrder Order { get; set; }
    }
}
