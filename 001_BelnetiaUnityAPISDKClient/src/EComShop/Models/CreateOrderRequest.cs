/*
 * Settable input for placing an order, which is identified by VendorOrderCode.
 */
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CreateOrderRequest : UnityAPIRequest
    {
        public CreateOrderRequest()
        {

        }

        /// <summary>
        /// The Vendor's unique GUID identifying the order.
        /// </summary>
        [Required]
        public string VendorOrderCode { get; set; }

        /// <summary>
        /// [Required] makes DataAnnotations validation reject a null, empty or whitespace-only
        /// string by default. PurchaseOrder has no such mark.
        /// </summary>
        [Required]
        public string PaymentMethod { get; set; }

        public string PurchaseOrder { get; set; }
    }
}
