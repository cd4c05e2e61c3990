/*
 * Result of the site admins query: a total count and the admin entries.
 */
using System.Collections.Generic;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteAdminsResponse : UnityAPIResponse
    {
		public int TotalCount { get; private set; }

		/// <summary>
		/// Empty list by default, so an unset value enumerates to nothing.
		/// </summary>
		public IEnumerable<GetSiteAdminsResponseAdmin> Admins { get; private set; } = new List<GetSiteAdminsResponseAdmin>();
    }
}
