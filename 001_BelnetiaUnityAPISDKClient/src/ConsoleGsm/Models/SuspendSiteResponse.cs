/*
 * Adds no members to UnityAPIResponse for the suspend-site result.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class SuspendSiteResponse : UnityAPIResponse
    {
    }
}
