/*
 * One date paired with its count; both can be set only from inside the class.
 */
using System;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteBlockedUrlsCountsResponseDatedCount
	{
		public DateTime Date { get; private set; }
		
		public long Count { get; private set; }
	}
}
