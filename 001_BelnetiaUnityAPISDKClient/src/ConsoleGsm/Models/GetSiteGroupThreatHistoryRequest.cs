/*
 * Caller-filled query for a group's threat history. The key, site and group are required; a date
 * window, a ReturnedInfo selector and paging are optional.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupThreatHistoryRequest : UnityAPIRequest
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

        [Required]
        public string GroupId {
            get;
            set;
        }

        /// <summary>
        /// Both bounds are nullable, and nothing here checks that StartDate comes before EndDate.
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
        /// Passed as a free string; no allowed values are enforced here.
        /// </summary>
        public string ReturnedInfo {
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
