/*
 * Request that identifies a license by its keycode string.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class GetLicenseByKeycodeRequest : UnityAPIRequest
    {
        /// <summary>
        /// Required rejects a null, empty or whitespace-only keycode.
        /// </summary>
        [Required]
        public string Keycode { get; set; }
    }
}
