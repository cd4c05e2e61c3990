/*
 * Supplies LicenseId for the DELETE path api/ecom/licenses/{LicenseId}; the nullable Int64 lets an
 * unset id stay null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class DeleteLicenseByLicenseIdRequest : UnityAPIRequest
    {
        ///  <summary>
        /// The license identifier.
        /// </summary>
        [Required]
        public Int64? LicenseId { get; set; }
    }
}
