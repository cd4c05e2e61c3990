/*
 * Request and response shapes for the DNSP usage summary across all sites of an account, at
 * api/status/reporting/gsm/{gsmKey}/sites/dnsp. Only GsmKey is required, so this route has no site
 * key in the path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
  public class GetSitesDnspUsageSummaryRequest : UnityAPIRequest
  {
    [Required]
    public string GsmKey { get; set; }

    public string ReportType { get; set; }

    public DateTime? EffectiveDate { get; set; }
  }
  
  public class GetSitesDnspUsageSummaryResponse : UnityAPIResponse
  {
    public GetSitesDnspUsageSummaryResponseReportInfo ReportInfo { get; private set; }

    /// <summary>
    /// Starts as an empty list of GetSitesDnspUsageSummaryResponseSite, so a new instance
    /// enumerates as empty, not null.
    /// </summary>
    public IEnumerable<GetSitesDnspUsageSummaryResponseSite> Sites { get; private set; } = new List<GetSitesDnspUsageSummaryResponseSite>();
  }

  public class GetSitesDnspUsageSummaryResponseReportInfo
  {
    public string ReportType { get; private set; }

    public DateTime EffectiveDate { get; private set; }

    public string GSMKey { get; private set; }
    
    public int Count { get; private set; }

    public string SiteKeyFilter { get; private set; }

  }
}
