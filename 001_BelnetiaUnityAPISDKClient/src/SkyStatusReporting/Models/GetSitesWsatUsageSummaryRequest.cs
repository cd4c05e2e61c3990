/*
 * Holds the inputs for a WSAT usage summary across sites. Only GsmKey is required here, whereas
 * GetSiteWsatUsageSummaryRequest also requires KeyCode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSitesWsatUsageSummaryRequest : UnityAPIRequest
    {
        [Required]
        public string GsmKey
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
