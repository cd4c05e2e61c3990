/*
 * Result of cancelling a product; carries only a nullable license service id.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class CancelProductResponse : UnityAPIResponse
    {
        public int? LicenseServiceId { get; private set; }
    }
}
