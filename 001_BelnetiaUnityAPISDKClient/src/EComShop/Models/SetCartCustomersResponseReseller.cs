namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// The reseller party the service chose when the cart's customers were set; all setters are private.
    /// </summary>
    public class SetCartCustomersResponseReseller
    {
        /// <summary>
        /// The vendor's unique GUID identifying the customer record.
        /// </summary>
        public string VendorCustomerCode { get; private set; }
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public string CompanyName { get; private set; }
        public string CustomerEmail { get; private set; }
        public string PhoneNumber { get; private set; }
        public string Address1 { get; private set; }
        public string Address2 { get; private set; }
        public string City { get; private set; }
        public string State { get; private set; }
        public string PostalCode { get; private set; }
        public string Country { get; private set; }
    }
}
