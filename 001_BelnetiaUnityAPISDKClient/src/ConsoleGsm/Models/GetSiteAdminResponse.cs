/*
 * Returns a TotalCount and an Admins sequence, both read-only to callers. Admins starts as an
 * empty list, and TotalCount is held separately from it.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;

    public class GetSiteAdminResponse : UnityAPIResponse
    {
        public int TotalCount
        {
            get;
            private set;
        }

        public IEnumerable<GetSiteAdminResponseAdmin> Admins
        {
            get;
            private set;
        } = new List<GetSiteAdminResponseAdmin>();
    }
}
