/*
 * A single blocked DNS request: time, host, user and source IP, the domain with its resolved IPs,
 * and category IDs.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspBlockedTrafficResponseBlockedRequest
	{
		public DateTime? Timestamp { get; private set; }
		public string HostName { get; private set; }
		public string UserName { get; private set; }
		public string AgentVersion { get; private set; }
		public string SourceIp { get; private set; }
		public string Domain { get; private set; }
		/// <summary>
		/// Both lists default to empty, so an entry with no IPs or categories enumerates to
		/// nothing.
		/// </summary>
		public IEnumerable<string> DomainIps { get; private set; } = new List<string>();
		public int? BlockReasonId { get; private set; }
		public IEnumerable<int> CategoryIds { get; private set; } = new List<int>();
	}
}
