using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// DNS traffic by category for the whole GSM. The date range is optional.
    /// </summary>
    public class GetGsmDnspTrafficCategoryReportRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey {
            get;
            set;
        }

        /// <summary>
        /// Nothing here checks that StartDate precedes EndDate.
        /// </summary>
        public DateTime? StartDate {
            get;
            set;
        }

        public DateTime? EndDate {
            get;
            set;
        }
    }
}
