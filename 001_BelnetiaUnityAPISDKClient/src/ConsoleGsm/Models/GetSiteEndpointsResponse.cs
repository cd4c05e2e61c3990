using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <remarks>
    /// 
    /// LSTATE CODES
    ///
    ///     0 Secure Agent Not Found
    ///     1 Secure Agent Found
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
    public class GetSiteEndpointsResponse : UnityAPIResponse
    {
		/// <summary>
		/// Paging values are nullable, and Endpoints starts as an empty list.
		/// </summary>
		public int? TotalAvailable { get; private set; }
		public int? PageNr { get; private set; }
		public int? PageSize { get; private set; }

		public IEnumerable<GetSiteEndpointsResponseEndpoint> Endpoints { get; private set; } = new List<GetSiteEndpointsResponseEndpoint>();
    }
}
