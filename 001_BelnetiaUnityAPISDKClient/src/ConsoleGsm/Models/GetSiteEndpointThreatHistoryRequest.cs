/*
 * Request for an endpoint's threat history: three required keys, then an optional date window,
 * paging and a ReturnedInfo string.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteEndpointThreatHistoryRequest : UnityAPIRequest
	{
		[Required(ErrorMessage = "GsmKey cannot be null.")]
		public string GsmKey { get; set; }

		[Required(ErrorMessage = "SiteId cannot be null.")]
		public string SiteId { get; set; }

		[Required(ErrorMessage = "EndpointId cannot be null.")]
		public string EndpointId { get; set; }

		/// <summary>
		/// Each optional field is nullable or a reference type, so an unset one stays null.
		/// </summary>
		public DateTime? StartDate { get; set; }
		public DateTime? EndDate { get; set; }
		public string ReturnedInfo { get; set; }
		public int? PageSize { get; set; }
		public int? PageNr { get; set; }
	}
}
