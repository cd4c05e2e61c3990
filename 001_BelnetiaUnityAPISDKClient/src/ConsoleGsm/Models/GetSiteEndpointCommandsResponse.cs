using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <remarks>
    /// 
    /// COMMANDSTATE CODES
    ///
    ///     2 Scan in Progress
    ///     3 Cancel in Progress
    ///     4 Repair in Progress
    /// 
    /// </remarks>
    public class GetSiteEndpointCommandsResponse : UnityAPIResponse
    {
		/// <summary>
		/// Paging values are nullable, and Commands starts as an empty list.
		/// </summary>
		public int? TotalAvailable { get; private set; }
		public int? PageNr { get; private set; }
		public int? PageSize { get; private set; }

		public IEnumerable<GetSiteEndpointCommandsResponseCommand> Commands { get; private set; } = new List<GetSiteEndpointCommandsResponseCommand>();
    }
}
