namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// Customer that owns the new trial license.
    /// </summary>
    public class CreateTrialProductResponseCustomer
    {
        public string VendorCustomerCode { get; private set; }
        public string CompanyName { get; private set; }
    }
}
