/*
 * Keycode and Modulecode fill the DELETE path api/ecom/licenses/{Keycode}/{Modulecode}; for
 * example, K1 and M1 give api/ecom/licenses/K1/M1.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class DeleteModuleByKeycodeRequest : UnityAPIRequest
    {
        ///  <summary>
        /// Unity Keycode.
        /// </summary>
        [Required]
        public string Keycode { get; set; }

        ///  <summary>
        /// Module Code.
        /// </summary>
        [Required]
        public string Modulecode { get; set; }
    }
}
