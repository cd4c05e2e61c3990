using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <remarks>
    /// 
    /// INFECTEDNOW CODES
    ///
    ///     1 None
    ///     2 Active or Remediated
    ///     3 Requires Reboot
    ///     4 Requires Logoff/Login
    ///     5 Requires Power Off
    ///
    /// 
    /// </remarks>
    public class GetSiteEndpointResponse : UnityAPIResponse
    {
		/// <summary>
		/// The response still returns a collection of endpoints, so read the single endpoint from
		/// Endpoints.
		/// </summary>
		public int? TotalAvailable { get; private set; }
		public int? PageNr { get; private set; }
		public int? PageSize { get; private set; }

		public IEnumerable<GetSiteEndpointResponseEndpoint> Endpoints { get; private set; } = new List<GetSiteEndpointResponseEndpoint>();
    }
}
