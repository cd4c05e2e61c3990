using System.ComponentModel.DataAnnotations;
namespace Belnetia.UnityAPI.SDK.Client.EComOrders.Models
{
    /// <summary>
    /// Request for one existing order.
    /// </summary>
    public class GetOrdersRequest : UnityAPIRequest
    {
        /// <summary>
        /// The existing Order code to be viewed
        /// </summary>
        [Required]
        public string VendorOrderCode { get; set; }
    }
}
