/*
 * One detected threat on an endpoint: file and path, malware group, first and last sightings, and
 * a nested extended-info object.
 */
using System;
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteEndpointThreatHistoryResponseThreatRecord
	{
		public string EndpointId { get; private set; }
		public string MachineId { get; private set; }
		public string HostName { get; private set; }
		public string FileName { get; private set; }
		public string PathName { get; private set; }
		public string MalwareGroup { get; private set; }
		public DateTime FirstSeen { get; private set; }
		public DateTime LastSeen { get; private set; }
		/// <summary>
		/// Unlike the list properties elsewhere, ExtendedInfo has no default, so it is null unless
		/// set.
		/// </summary>
		public GetSiteEndpointThreatHistoryResponseThreatRecordExtendedInfo ExtendedInfo { get; private set; }
	}
}
