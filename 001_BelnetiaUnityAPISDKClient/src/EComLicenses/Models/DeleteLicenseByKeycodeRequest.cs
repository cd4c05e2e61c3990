/*
 * Supplies Keycode for the DELETE path api/ecom/licenses/{Keycode}, the same path form that the
 * LicenseId delete uses.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class DeleteLicenseByKeycodeRequest : UnityAPIRequest
    {
        ///  <summary>
        /// The license identifier.
        /// </summary>
        [Required]
        public string Keycode { get; set; }
    }
}
