/*
 * Empty result type for the keycode license DELETE; it adds no members.
 */
namespace Belnetia.UnityAPI.SDK.Client.EComLicenses.Models
{
    public class DeleteLicenseByKeycodeResponse : UnityAPIResponse
    {
    }
}
