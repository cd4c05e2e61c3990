using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// DNS traffic by category and user for one site. The date range and categories are
    /// optional.
    /// </summary>
    public class GetSiteDnspTrafficCategoryUserReportRequest : UnityAPIRequest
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
        /// Passed as free text, no format is enforced here; a null or blank value is left out.
        /// </summary>
        public string Categories {
            get;
            set;
        }
    }
}
