using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// Fetches one cart. Validation fails while VendorOrderCode is null.
    /// </summary>
    public class GetCartRequest : UnityAPIRequest
    {
        /// <summary>
        /// The vendor's unique GUID identifying the order.
        /// </summary>
        [Required]
        public string VendorOrderCode { get; set; }
    }
}
