/*
 * Response wrapper holding a single license along with the fields inherited from UnityAPIResponse.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class GetLicenseByLicenseIdResponse : UnityAPIResponse
    {
        public GetLicenseByLicenseIdResponseLicense License { get; private set; }
    }
}
