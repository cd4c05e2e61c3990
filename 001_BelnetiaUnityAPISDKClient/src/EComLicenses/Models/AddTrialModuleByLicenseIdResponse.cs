/*
 * Holds the license returned by the POST to api/ecom/licenses/{LicenseId}/addTrialModule; its
 * setter is private.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class AddTrialModuleByLicenseIdResponse : UnityAPIResponse
    {
        ///  <summary>
        /// The license.
        /// </summary>
        public AddTrialModuleByLicenseIdResponseLicense License { get; private set; }
    }
}
