/*
 * Holds the vendor customer code returned with an added trial module.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    public class AddTrialModuleResponseCustomer
    {
        public string VendorCustomerCode { get; private set; }
    }
}
