/*
 * Request to look up one product by its required keycode.
 */
using System.ComponentModel.DataAnnotations;
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductRequest : UnityAPIRequest
    {
        [Required]
        public string Keycode { get; set; }
    }
}
