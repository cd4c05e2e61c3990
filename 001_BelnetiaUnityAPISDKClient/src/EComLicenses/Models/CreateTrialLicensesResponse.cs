/*
 * Result of the createTrial POST; License holds the provisioned trial license, privately set.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class CreateTrialLicensesResponse : UnityAPIResponse
    {
        ///  <summary>
        /// The license.
        /// </summary>
        public CreateTrialLicensesResponseLicense License { get; private set; }
    }
}
