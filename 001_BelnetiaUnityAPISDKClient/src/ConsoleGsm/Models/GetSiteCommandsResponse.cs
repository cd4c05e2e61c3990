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
    public class GetSiteCommandsResponse : UnityAPIResponse
    {
		/// <summary>
		/// All three paging values are nullable, so code reading them must allow for null.
		/// </summary>
		public int? TotalAvailable { get; private set; }
		public int? PageNr { get; private set; }
		public int? PageSize { get; private set; }

		public IEnumerable<GetSiteCommandsResponseCommand> Commands { get; private set; } = new List<GetSiteCommandsResponseCommand>();
    }
}
