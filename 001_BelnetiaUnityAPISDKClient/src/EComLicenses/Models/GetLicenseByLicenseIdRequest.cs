/*
 * Request that identifies a license by its numeric id.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class GetLicenseByLicenseIdRequest : UnityAPIRequest
    {
        /// <summary>
        /// Nullable, so Required can reject an unset id; a plain long would default to 0 and always
        /// pass.
        /// </summary>
        [Required]
        public long? LicenseId { get; set; }
    }
}
