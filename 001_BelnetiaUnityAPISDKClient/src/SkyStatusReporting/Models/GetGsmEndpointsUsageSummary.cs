/*
 * Request and response shapes for the account-level endpoint usage summary at
 * api/status/reporting/gsm/{gsmKey}. The response returns one GSM object that splits site and
 * endpoint totals into trial and non-trial counts, next to the licence type and an optional expiry
 * date.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
  public class GetGsmEndpointsUsageSummaryRequest : UnityAPIRequest
  {
    /// <summary>
    /// Required, and substituted into the path as-is.
    /// </summary>
    [Required]
    public string GsmKey { get; set; }

    public string ReportType { get; set; }

    /// <summary>
    /// When null, the client leaves effectiveDate out of the query string entirely.
    /// </summary>
    public DateTime? EffectiveDate { get; set; }
  }

  public class GetGsmEndpointsUsageSummaryResponse : UnityAPIResponse
  {
    public GetGsmEndpointsUsageSummaryResponseReportInfo ReportInfo { get; private set; }

    public GetGsmEndpointsUsageSummaryResponseGSM GSM { get; private set; }
  }

  public class GetGsmEndpointsUsageSummaryResponseReportInfo
  {
    public string ReportType { get; private set; }

    public DateTime EffectiveDate { get; private set; }

    public string GSMKey { get; private set; }
  }

  public class GetGsmEndpointsUsageSummaryResponseGSM
  {
    public string GSMConsoleName { get; private set; }

    public string LicenseType { get; private set; }

    public DateTime? ExpiryDate { get; private set; }

    public int TotalSitesWithoutTrial { get; private set; }

    public int TotalTrialSites { get; private set; }

    public int TotalEndpointsWithoutTrial { get; private set; }

    public int TotalTrialEndpoints { get; private set; }
  }
}
