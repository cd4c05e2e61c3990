/*
 * Response wrapper holding the resulting order along with the fields inherited from
 * UnityAPIResponse.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class UpdateLicenseByLicenseIdResponse : UnityAPIResponse
    {
        public UpdateLicenseByLicenseIdResponseOrder Order { get; private set; }
    }
}
