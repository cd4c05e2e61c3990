using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// DNS traffic of one site for the given categories. Dates and paging are optional and stay
    /// null unless set.
    /// </summary>
    public class GetSiteDnspTrafficByCategoryRequest : UnityAPIRequest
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

        /// <summary>
        /// Passed as free text, no format is enforced here; it is sent even when null or blank.
        /// </summary>
        public string Categories {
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
