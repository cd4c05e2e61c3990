/*
 * A single DNS request entry, shaped like the blocked-request entry but with a nullable
 * ActionTaken code in place of a block reason.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspTrafficByCategoryResponseRequest
	{
		public DateTime? Timestamp { get; private set; }
		public string HostName { get; private set; }
		public string UserName { get; private set; }
		public string AgentVersion { get; private set; }
		public string SourceIp { get; private set; }
		public string Domain { get; private set; }
		public IEnumerable<string> DomainIps { get; private set; } = new List<string>();
		/// <summary>
		/// Nullable, so a missing action stays null rather than reading as 0.
		/// </summary>
		public int? ActionTaken { get; private set; }
		public IEnumerable<int> CategoryIds { get; private set; } = new List<int>();
	}
}
