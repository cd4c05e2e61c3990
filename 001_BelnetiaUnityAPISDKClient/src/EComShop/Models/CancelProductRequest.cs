/*
 * Both values go into the DELETE path built by EComShopClient.CancelProductAsync after
 * ValidateModel runs; no body is sent.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CancelProductRequest : UnityAPIRequest
    {
        /// <summary>
        /// Required
        /// </summary>
        [Required]
        public string Keycode { get; set; }

        /// <summary>
        /// Required
        /// </summary>
        [Required]
        public string LicenseCategoryName { get; set; }
    }
}
