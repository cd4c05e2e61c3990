using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	/// <remarks>
	/// 
	/// For the Order Parameter, the following column names are accepted: 
	/// 
	/// = date, endpointid, hostname, command, commandstate, parameters
	/// 
	/// </remarks>
    public class GetSiteCommandsRequest : UnityAPIRequest
	{
		[Required(ErrorMessage = "GsmKey cannot be null.")]
		public string GsmKey { get; set; }

		[Required(ErrorMessage = "SiteId cannot be null.")]
		public string SiteId { get; set; }

		/// <summary>
		/// The filters below are optional. Order should be one of the column names listed in the
		/// remarks above, and the paging values may be left null.
		/// </summary>
		public string EndpointId { get; set; }

		public string Command { get; set; }

		public string CommandState { get; set; }

		public DateTime? StartDate { get; set; }

		public DateTime? EndDate { get; set; }

		public string Order { get; set; }
	
		public string OrderDirection { get; set; }
								
		public int? PageSize { get; set; }

		public int? PageNr { get; set; }
	}
}
