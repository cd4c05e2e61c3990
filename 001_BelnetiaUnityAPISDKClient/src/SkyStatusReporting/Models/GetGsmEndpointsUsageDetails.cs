/*
 * Request and response shapes for the account-wide per-endpoint usage listing, sent as a GET to
 * api/status/reporting/gsm/{gsmKey}/endpoints. Unlike the summary calls, the request carries a
 * Continuation string and the response header carries Count and ContinuationToken. The Endpoints
 * collection holds one entry per machine with site, host, status and trial fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
  public class GetGsmEndpointsUsageDetailsRequest : UnityAPIRequest
  {
    [Required]
    public string GsmKey { get; set; }

    public string ReportType { get; set; }

    public DateTime? EffectiveDate { get; set; }

    /// <summary>
    /// Sent as the "continuation" query parameter only when it is not null, empty or whitespace, so
    /// "  " adds nothing to the URI.
    /// </summary>
    public string Continuation { get; set; }
  }

  public class GetGsmEndpointsUsageDetailsResponse : UnityAPIResponse
  {
    public GetGsmEndpointsUsageDetailsResponseReportInfo ReportInfo { get; private set; }

    /// <summary>
    /// Starts as an empty list, so a newly built response enumerates no endpoints instead of
    /// throwing on a null collection.
    /// </summary>
    public IEnumerable<GetGsmEndpointsUsageDetailsResponseEndpoint> Endpoints { get; private set; } = new List<GetGsmEndpointsUsageDetailsResponseEndpoint>();
  }

  public class GetGsmEndpointsUsageDetailsResponseReportInfo
  {
    public string ReportType { get; private set; }

    /// <summary>
    /// Non-nullable here even though the request's EffectiveDate is optional; an unset value reads
    /// as DateTime.MinValue.
    /// </summary>
    public DateTime EffectiveDate { get; private set; }

    public string GSMKey { get; private set; }

    public int Count { get; private set; }

    public string ContinuationToken { get; private set; }

    public string SiteKeyFilter { get; private set; }
  }

  public class GetGsmEndpointsUsageDetailsResponseEndpoint
  {
    public string MachineId { get; private set; }

    public string SiteId { get; private set; }

    public string SiteKey { get; private set; }

    public string HostName { get; private set; }

    public string FriendlyHostName { get; private set; }

    public DateTime? LastSeen { get; private set; }

    public string DeviceType { get; private set; }

    public string OS { get; private set; }

    public bool IsHidden { get; private set; }

    public bool IsDeactivated { get; private set; }

    public bool IsTrial { get; private set; }

    public DateTime? ActivationStatusTime { get; private set; }
  }  
}
