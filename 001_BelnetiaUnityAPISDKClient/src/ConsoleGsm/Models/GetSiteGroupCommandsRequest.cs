/*
 * Query parameters for listing the commands of one group within a site. Three identifiers are
 * required; command filters, a date range, sorting and paging are optional. The caller sets all of
 * them before the request is used.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

// ReSharper disable InconsistentNaming

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class GetSiteGroupCommandsRequest : UnityAPIRequest
    {
        /// <summary>
        /// [Required] only takes effect when DataAnnotations validation runs. By default it rejects
        /// null, empty and whitespace-only strings.
        /// </summary>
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

        public string Command {
            get;
            set;
        }

        /// <summary>
        /// This filter is a string, while the response member of the same name is an int.
        /// </summary>
        public string CommandState {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so null can stand for no lower bound and is distinct from any real date.
        /// </summary>
        public DateTime? StartDate {
            get;
            set;
        }

        public DateTime? EndDate {
            get;
            set;
        }

        public string Order {
            get;
            set;
        }

        public string OrderDirection {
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
