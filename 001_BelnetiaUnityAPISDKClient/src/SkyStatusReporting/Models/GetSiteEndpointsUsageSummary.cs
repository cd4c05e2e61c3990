/*
 * Request and response shapes for one site's endpoint usage summary, at
 * api/status/reporting/gsm/{gsmKey}/sites/{keyCode}. Both keys are required path values. The
 * response returns a report header and a Sites collection, where each site carries licence,
 * expiry, state fields and a single TotalEndpoints count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
  public class GetSiteEndpointsUsageSummaryRequest : UnityAPIRequest
  {
    [Required]
    public string GsmKey { get; set; }

    /// <summary>
    /// The second path value; a null here becomes an empty segment, e.g.
    /// api/status/reporting/gsm/G1/sites/.
    /// </summary>
    [Required]
    public string KeyCode { get; set; }

    public string ReportType { get; set; }

    public DateTime? EffectiveDate { get; set; }
  }

  public class GetSiteEndpointsUsageSummaryResponse : UnityAPIResponse
  {
    public GetSiteEndpointsUsageSummaryResponseReportInfo ReportInfo { get; private set; }

    /// <summary>
    /// Defaults to an empty list, so a new response enumerates zero sites rather than null.
    /// </summary>
    public IEnumerable<GetSiteEndpointsUsageSummaryResponseSite> Sites { get; private set; } = new List<GetSiteEndpointsUsageSummaryResponseSite>();
  }

  public class GetSiteEndpointsUsageSummaryResponseReportInfo
  {
    public string ReportType { get; private set; }

    public DateTime EffectiveDate { get; private set; }

    public string GSMKey { get; private set; }
    
    public int Count { get; private set; }

    public string SiteKeyFilter { get; private set; }
  }

  public class GetSiteEndpointsUsageSummaryResponseSite
  {
    public string SiteId { get; private set; }

    public string SiteKey { get; private set; }

    public string SiteName { get; private set; }

    public string LicenseType { get; private set; }

    /// <summary>
    /// Nullable, so a site without an expiry reads as null.
    /// </summary>
    public DateTime? ExpiryDate { get; private set; }

    public string SiteState { get; private set; }

    public DateTime? SiteStateChangedDate { get; private set; }

    public int TotalEndpoints { get; private set; }
  }
}
