namespace Belnetia.UnityAPI.SDK.Client.EComShop.Models
{
    /// <summary>
    /// Shipping party to set on a cart. None of its fields is required: a VendorCustomerCode alone
    /// names an existing customer; otherwise the service matches the details to a customer or
    /// creates one from them.
    /// </summary>
    public class SetCartCustomersRequestShipping
    {
        /// <summary>
        /// The vendor's unique GUID identifying the customer record, when it is already known.
        /// </summary>
        public string VendorCustomerCode { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string CustomerEmail { get; set; }
        public string PhoneNumber { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        /// <summary>
        /// The two-digit (ISO 3166-1 Alpha-2) country code for the customer.
        /// </summary>
        public string Country { get; set; }
    }
}
