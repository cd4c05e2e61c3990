/*
 * A single blocked URL entry with its block reason, time, action taken and the endpoint it came
 * from.
 */
using System;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteBlockedUrlsDataResponseBlockedURL
	{
		public string BlockedUrl { get; private set; }
		public int BlockReasonId { get; private set; }
		public string BlockReasonName { get; private set; }
		/// <summary>
		/// BCRI is nullable, so a missing value stays null instead of reading as zero.
		/// </summary>
		public int? BCRI { get; private set; }

		public DateTime Timestamp { get; private set; }
		public string ActionTaken { get; private set; }
		public string HostName { get; private set; }
		public string EndpointId { get; private set; }
	}
}
