/*
 * Extends UnityAPIResponse with a GroupId that callers can read but cannot assign.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class CreateSiteGroupResponse : UnityAPIResponse
    {
        public string GroupId
        {
            get;
            private set;
        }
    }
}
