/*
 * Result of the CreateLicensesAsync POST; Order exposes the created order through a private
 * setter.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class CreateLicensesResponse : UnityAPIResponse
    {
        ///  <summary>
        /// The order.
        /// </summary>
        public CreateLicensesResponseOrder Order { get; private set; }
    }
}
