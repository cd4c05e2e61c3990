/*
 * Keycode fills the GET path api/ecom/licenses/{Keycode}/childLicenses, which asks for that
 * parent's child licenses.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class GetChildLicensesByKeycodeRequest : UnityAPIRequest
    {
        ///  <summary>
        /// The parent license identifier.
        /// </summary>
        [Required]
        public string Keycode { get; set; }
    }
}
