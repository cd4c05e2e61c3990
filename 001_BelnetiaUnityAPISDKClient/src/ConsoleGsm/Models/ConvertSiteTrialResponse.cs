/*
 * Adds no members to UnityAPIResponse, so only its inherited state comes back.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class ConvertSiteTrialResponse : UnityAPIResponse
    {
    }
}
