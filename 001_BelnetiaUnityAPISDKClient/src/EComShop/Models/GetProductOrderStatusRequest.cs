/*
 * Request for order status, identified by a keycode marked Required.
 */
using System.ComponentModel.DataAnnotations;
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class GetProductOrderStatusRequest : UnityAPIRequest
    {
        [Required]
        public string Keycode { get; set; }

    }
}
