/*
 * Report response bounded by StartDate and EndDate, with a Records list. The dates are not
 * nullable, so unset ones read as DateTime.MinValue. Records starts as an empty list.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System;
    using System.Collections.Generic;

    public class GetGsmDnspTrafficCategoryReportResponse : UnityAPIResponse
    {
        public DateTime StartDate
        {
            get;
            private set;
        }

        public DateTime EndDate
        {
            get;
            private set;
        }

        public IEnumerable<GetGsmDnspTrafficCategoryReportResponseRecord> Records
        {
            get;
            private set;
        } = new List<GetGsmDnspTrafficCategoryReportResponseRecord>();
    }
}
