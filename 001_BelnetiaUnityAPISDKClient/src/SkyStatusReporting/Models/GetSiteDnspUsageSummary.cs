/*
 * Request and response shapes for the DNSP usage summary of one site, sent to
 * api/status/reporting/gsm/{gsmKey}/sites/{keyCode}/dnsp. Both keys are required and both go into
 * the path. The response returns a report header with Count and SiteKeyFilter and a Sites
 * collection. Each site has licence and state fields, DNSP licence fields and device, request and
 * agent totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
  public class GetSiteDnspUsageSummaryRequest : UnityAPIRequest
  {
    [Required]
    public string GsmKey { get; set; }

    /// <summary>
    /// Substituted into the {keyCode} path segment after GsmKey has filled {gsmKey}; e.g. GsmKey
    /// "G1" and KeyCode "K9" give api/status/reporting/gsm/G1/sites/K9/dnsp.
    /// </summary>
    [Required]
    public string KeyCode { get; set; }

    public string ReportType { get; set; }

    public DateTime? EffectiveDate { get; set; }
  }

  public class GetSiteDnspUsageSummaryResponse : UnityAPIResponse
  {
    public GetSiteDnspUsageSummaryResponseReportInfo ReportInfo { get; private set; }

    /// <summary>
    /// Initialized to an empty list, so enumerating a newly built response yields no sites rather
    /// than a null reference.
    /// </summary>
    public IEnumerable<GetSiteDnspUsageSummaryResponseSite> Sites { get; private set; } = new List<GetSiteDnspUsageSummaryResponseSite>();
  }

  public class GetSiteDnspUsageSummaryResponseReportInfo
  {
    public string ReportType { get; private set; }

    public DateTime EffectiveDate { get; private set; }

    public string GSMKey { get; private set; }

    public int Count { get; private set; }

    public string SiteKeyFilter { get; private set; }

  }

  public class GetSiteDnspUsageSummaryResponseSite
  {
    public string SiteId { get; private set; }

    public string SiteKey { get; private set; }

    public string SiteName { get; private set; }

    public string SiteLicenseType { get; private set; }

    public DateTime? SiteExpiryDate { get; private set; }

    public string SiteState { get; private set; }

    public DateTime? SiteStateChangedDate { get; private set; }

    public bool DNSPEnabled { get; private set; }

    public string DNSPLicenseType { get; private set; }

    public DateTime? DNSPExpiryDate { get; private set; }

    public int TotalDNSPDevicesProxy { get; private set; }

    public int TotalDNSPDevicesActual { get; private set; }

    /// <summary>
    /// The only 64-bit counter on a site; the device and agent totals are int.
    /// </summary>
    public long TotalDNSPAgentlessRequests { get; private set; }

    public int TotalDNSPAgents { get; private set; }
  }
}
