/*
 * Holds the license returned by the keycode add-trial-module POST; only this class can set it.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class AddTrialModuleByKeycodeResponse : UnityAPIResponse
    {
        ///  <summary>
        /// The license.
        /// </summary>
        public AddTrialModuleByKeycodeResponseLicense License { get; private set; }
    }
}
