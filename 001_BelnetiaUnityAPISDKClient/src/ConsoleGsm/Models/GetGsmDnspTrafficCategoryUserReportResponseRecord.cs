/*
 * Groups per-user counts under one CategoryId. The Users list starts empty, so a category with no
 * users enumerates to nothing.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System.Collections.Generic;

    public class GetGsmDnspTrafficCategoryUserReportResponseRecord
    {
        public int CategoryId
        {
            get;
            private set;
        }

        public IEnumerable<GetGsmDnspTrafficCategoryUserReportResponseRecordUser> Users
        {
            get;
            private set;
        } = new List<GetGsmDnspTrafficCategoryUserReportResponseRecordUser>();
    }
}
