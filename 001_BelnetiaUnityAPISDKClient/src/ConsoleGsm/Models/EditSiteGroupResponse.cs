/*
 * Empty response type deriving from UnityAPIResponse with no added fields.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class EditSiteGroupResponse : UnityAPIResponse
    {
    }
}
