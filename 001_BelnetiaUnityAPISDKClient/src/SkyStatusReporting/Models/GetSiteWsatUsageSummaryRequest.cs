/*
 * Holds the inputs for a single-site WSAT usage summary. GsmKey and KeyCode are both required;
 * ReportType and EffectiveDate are optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSiteWsatUsageSummaryRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike GetSitesWsatUsageSummaryRequest, this request also requires KeyCode.
        /// </summary>
        [Required]
        public string KeyCode
        {
            get;
            set;
        }

        public string ReportType
        {
            get;
            set;
        }

        public DateTime? EffectiveDate
        {
            get;
            set;
        }
    }
}
