/*
 * Site identity details and its web console URL, all strings that stay null when unset.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteConsoleUrlResponse : UnityAPIResponse
    {
		public string GSMKeyCode { get; private set; }
		public string SiteId { get; private set; }
		public string AccountKeyCode { get; private set; }
		public string SiteName { get; private set; }
		public string UserName { get; private set; }
		public string WebConsoleURL { get; private set; }
	}
}
