/*
 * Request setting cart customers. The vendor order code and shipping are marked Required, while
 * the reseller is optional.
 */
using System.ComponentModel.DataAnnotations;
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class SetCartCustomersRequest : UnityAPIRequest
    {
        [Required]
        public string VendorOrderCode { get; set; }
        public SetCartCustomersRequestReseller Reseller { get; set; }
        [Required]
        public SetCartCustomersRequestShipping Shipping { get; set; }
    }
}
