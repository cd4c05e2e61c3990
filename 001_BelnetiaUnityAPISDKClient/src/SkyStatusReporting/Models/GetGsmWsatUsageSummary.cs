/*
 * Request and response shapes for the account-level WSAT usage summary at
 * api/status/reporting/gsm/{gsmKey}/wsat. The GSM object pairs the account licence fields with
 * WSAT-specific licence fields and splits site counts three ways: without WSAT, full and trial.
 * User totals are split into full and trial.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
  public class GetGsmWsatUsageSummaryRequest : UnityAPIRequest
  {
    [Required]
    public string GsmKey { get; set; }

    public string ReportType { get; set; }

    public DateTime? EffectiveDate { get; set; }
  }

  public class GetGsmWsatUsageSummaryResponse : UnityAPIResponse
  {
    public GetGsmWsatUsageSummaryResponseReportInfo ReportInfo { get; private set; }

    public GetGsmWsatUsageSummaryResponseGSM GSM { get; private set; }
  }

  public class GetGsmWsatUsageSummaryResponseReportInfo
  {
    public string ReportType { get; private set; }

    public DateTime EffectiveDate { get; private set; }

    public string GSMKey { get; private set; }
  }

  public class GetGsmWsatUsageSummaryResponseGSM
  {
    public string GSMConsoleName { get; private set; }

    public string GSMLicenseType { get; private set; }

    public DateTime? GSMExpiryDate { get; private set; }

    public bool WSATEnabled { get; private set; }

    public string WSATLicenseType { get; private set; }

    /// <summary>
    /// Nullable, like GSMExpiryDate, so an absent expiry reads as null rather than a default date.
    /// </summary>
    public DateTime? WSATExpiryDate { get; private set; }

    public int TotalSitesWithoutWSAT { get; private set; }

    public int TotalSitesWithWSATFull { get; private set; }

    public int TotalSitesWithWSATTrial { get; private set; }

    /// <summary>
    /// User counts are int, capping each at int.MaxValue.
    /// </summary>
    public int TotalWSATFullUsers { get; private set; }

    public int TotalWSATTrialUsers { get; private set; }
  }
}
