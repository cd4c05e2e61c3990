namespace Belnetia.UnityAPI.SDK.Client.EComOrders.Models
{
    /// <summary>
    /// Customer main info and address of an order; all setters are private.
    /// </summary>
    public class GetOrdersResponseOrderCustomer
    {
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
        /// <summary>
        /// The two-digit (ISO 3166-1 Alpha-2) country code for the customer.
        /// </summary>
        public string Country { get; private set; }
    }
}
