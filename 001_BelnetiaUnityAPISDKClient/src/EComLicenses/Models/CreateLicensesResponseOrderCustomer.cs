namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    /// <summary>
    /// Response echo of customer details; all setters are private.
    /// </summary>
    public class CreateLicensesResponseOrderCustomer
    {
        ///  <summary>
        /// First name of the customer.
        /// </summary>
        public string FirstName { get; private set; }

        ///  <summary>
        /// Last name of the customer.
        /// </summary>
        public string LastName { get; private set; }

        ///  <summary>
        /// The name of the customer's company.
        /// </summary>
        public string CompanyName { get; private set; }

        ///  <summary>
        /// The email address for the account.
        /// </summary>
        public string CustomerEmail { get; private set; }

        ///  <summary>
        /// The phone number for the customer.
        /// </summary>
        public string PhoneNumber { get; private set; }

        ///  <summary>
        /// The first line of the street address for the customer.
        /// </summary>
        public string Address1 { get; private set; }

        ///  <summary>
        /// The second line of the street for the customer.
        /// </summary>
        public string Address2 { get; private set; }

        ///  <summary>
        /// The city for the customer.
        /// </summary>
        public string City { get; private set; }

        ///  <summary>
        /// The state for this customer.
        /// </summary>
        public string State { get; private set; }

        ///  <summary>
        /// The postal code for the customer.
        /// </summary>
        public string PostalCode { get; private set; }

        ///  <summary>
        /// Affects the End User License Agreement (EULA) displayed to end-users during installation of products.
        /// </summary>
        public string Country { get; private set; }
    }
}
