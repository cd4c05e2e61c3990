/*
 * Request and response shapes for the account-level DNSP usage summary. SkyStatusReportingClient
 * turns the request into a GET on api/status/reporting/gsm/{gsmKey}/dnsp and asks
 * ExecuteGetRequestAsync for a GetGsmDnspUsageSummaryResponse. That response holds a report header
 * plus one GSM object of licence fields and counters. Its properties have private setters, so
 * callers can read them but not change them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
  public class GetGsmDnspUsageSummaryRequest : UnityAPIRequest
  {
    /// <summary>
    /// This is the only value placed in the URL path; ReportType and EffectiveDate become query
    /// parameters only when they are non-blank or non-null.
    /// </summary>
    [Required]
    public string GsmKey { get; set; }

    public string ReportType { get; set; }

    public DateTime? EffectiveDate { get; set; }
  }

  public class GetGsmDnspUsageSummaryResponse : UnityAPIResponse
  {
    public GetGsmDnspUsageSummaryResponseReportInfo ReportInfo { get; private set; }

    public GetGsmDnspUsageSummaryResponseGSM GSM { get; private set; }
  }

  public class GetGsmDnspUsageSummaryResponseReportInfo
  {
    public string ReportType { get; private set; }

    /// <summary>
    /// Unlike the request's nullable date, this is a plain DateTime, so a fresh instance reads
    /// DateTime.MinValue rather than null.
    /// </summary>
    public DateTime EffectiveDate { get; private set; }

    public string GSMKey { get; private set; }
  }

  public class GetGsmDnspUsageSummaryResponseGSM
  {
    public string GSMConsoleName { get; private set; }

    public string GSMLicenseType { get; private set; }

    public DateTime? GSMExpiryDate { get; private set; }

    public bool DNSPEnabled { get; private set; }

    public string DNSPLicenseType { get; private set; }

    public DateTime? DNSPExpiryDate { get; private set; }
    
    public int TotalSitesWithoutDNSP { get; private set; }

    public int TotalSitesWithDNSPFull { get; private set; }

    public int TotalSitesWithDNSPTrial { get; private set; }
    
    public int TotalDNSPDevicesProxyFull { get; private set; }

    public int TotalDNSPDevicesProxyTrial { get; private set; }

    public int TotalDNSPDevicesActualFull { get; private set; }

    public int TotalDNSPDevicesActualTrial { get; private set; }

    /// <summary>
    /// The agentless request totals are long while the other counters are int, so only these two
    /// can go past int.MaxValue (2,147,483,647).
    /// </summary>
    public long TotalDNSPAgentlessRequestsFull { get; private set; }

    public long TotalDNSPAgentlessRequestsTrial { get; private set; }
    
    public int TotalDNSPAgentsFull { get; private set; }

    public int TotalDNSPAgentsTrial { get; private set; }
  }
}
