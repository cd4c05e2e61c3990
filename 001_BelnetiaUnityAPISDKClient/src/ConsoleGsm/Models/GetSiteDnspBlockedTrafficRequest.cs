using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// Blocked DNS traffic of one site. Dates and paging are optional and stay null unless set.
    /// </summary>
    public class GetSiteDnspBlockedTrafficRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey {
            get;
            set;
        }

        [Required]
        public string SiteId {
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

        public int? PageSize {
            get;
            set;
        }

        public int? PageNr {
            get;
            set;
        }
    }
}
