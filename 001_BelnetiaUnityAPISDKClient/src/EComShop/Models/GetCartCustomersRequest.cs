using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// Looks up the customers of one cart. Validation fails while VendorOrderCode is null.
    /// </summary>
    public class GetCartCustomersRequest : UnityAPIRequest
    {
        /// <summary>
        /// The vendor's unique GUID identifying the order.
        /// </summary>
        [Required]
        public string VendorOrderCode { get; set; }
    }
}
