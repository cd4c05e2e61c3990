/*
 * Returns a TotalCount and an Admins sequence, both read-only to callers. Admins starts as an
 * empty list rather than null.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;

    public class GetGsmAdminResponse : UnityAPIResponse
    {
        public int TotalCount
        {
            get;
            private set;
        }

        public IEnumerable<GetGsmAdminResponseAdmin> Admins
        {
            get;
            private set;
        } = new List<GetGsmAdminResponseAdmin>();
    }
}
