/*
 * Holds the inputs for an endpoint usage summary across sites. Only GsmKey is required; ReportType
 * and EffectiveDate may be left null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
    public class GetSitesEndpointsUsageSummaryRequest : UnityAPIRequest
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
