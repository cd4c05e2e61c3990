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
	public class GetSiteEndpointCommandsRequest : UnityAPIRequest
	{
		[Required(ErrorMessage = "GsmKey cannot be null.")]
		public string GsmKey { get; set; }

		[Required(ErrorMessage = "SiteId cannot be null.")]
		public string SiteId { get; set; }

		/// <summary>
		/// Unlike GetSiteCommandsRequest, EndpointId is required here. Order should use the column
		/// names listed in the remarks above.
		/// </summary>
		[Required(ErrorMessage = "EndpointId cannot be null.")]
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
