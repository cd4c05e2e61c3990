/*
 * One category ID with the users whose allowed and blocked counts fall under it; Users starts as
 * an empty list.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
	public class GetSiteDnspTrafficCategoryUserReportResponseRecord
	{
		public int CategoryId { get; private set; }

		public IEnumerable<GetSiteDnspTrafficCategoryUserReportResponseRecordUser> Users { get; private set; } = new List<GetSiteDnspTrafficCategoryUserReportResponseRecordUser>();
	}
}
