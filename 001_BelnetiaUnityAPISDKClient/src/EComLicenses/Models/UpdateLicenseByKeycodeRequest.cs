/*
 * Request to update the license named by a keycode, which can carry an order.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class UpdateLicenseByKeycodeRequest : UnityAPIRequest
    {
        [Required]
        public string Keycode { get; set; }
        /// <summary>
        /// Not marked Required, so a null order passes validation here.
        /// </summary>
        public UpdateLicenseByKeycodeRequestOrder Order { get; set; }
    }
}
