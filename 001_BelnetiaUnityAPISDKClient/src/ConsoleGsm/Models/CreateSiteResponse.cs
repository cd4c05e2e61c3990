/*
 * Returns a KeyCode, a SiteId and two integers, PCAccess and MSAccess, on top of UnityAPIResponse.
 * Each has a private setter, and an unset integer reads as 0.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class CreateSiteResponse : UnityAPIResponse
    {
        public string KeyCode
        {
            get;
            private set;
        }

        public string SiteId
        {
            get;
            private set;
        }

        public int PCAccess
        {
            get;
            private set;
        }

        public int MSAccess
        {
            get;
            private set;
        }
    }
}
