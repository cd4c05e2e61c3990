/*
 * Request and response shapes for the per-endpoint usage listing of one site, at
 * api/status/reporting/gsm/{gsmKey}/sites/{keyCode}/endpoints. The request needs both keys and may
 * add ReportType, EffectiveDate and Continuation as query parameters. The response has a header
 * with Count, ContinuationToken and SiteKeyFilter, plus an Endpoints collection with the same
 * per-machine fields as the account-wide listing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models
{
  public class GetSiteEndpointsUsageDetailsRequest : UnityAPIRequest
  {
    [Required]
    public string GsmKey { get; set; }

    /// <summary>
    /// Goes into the path unencoded, while the optional values below pass through
    /// AddParameterUrlEncoded.
    /// </summary>
    [Required]
    public string KeyCode { get; set; }

    public string ReportType { get; set; }

    public DateTime? EffectiveDate { get; set; }

    /// <summary>
    /// Omitted from the query when null, empty or whitespace.
    /// </summary>
    public string Continuation { get; set; }
  }
      
  public class GetSiteEndpointsUsageDetailsResponse : UnityAPIResponse
  {
    public GetSiteEndpointsUsageDetailsResponseReportInfo ReportInfo { get; private set; }

    /// <summary>
    /// Begins as an empty list, so a new instance never enumerates as null.
    /// </summary>
    public IEnumerable<GetSiteEndpointsUsageDetailsResponseEndpoint> Endpoints { get; private set; } = new List<GetSiteEndpointsUsageDetailsResponseEndpoint>();
  }

  public class GetSiteEndpointsUsageDetailsResponseReportInfo
  {
    public string ReportType { get; private set; }

    public DateTime EffectiveDate { get; private set; }

    public string GSMKey { get; private set; }
    
    public int Count { get; private set; }

    public string ContinuationToken { get; private set; }

    public string SiteKeyFilter { get; private set; }
  }

  public class GetSiteEndpointsUsageDetailsResponseEndpoint
  {
    public string MachineId { get; private set; }

    public string SiteId { get; private set; }

    public string SiteKey { get; private set; }

    public string HostName { get; private set; }

    public string FriendlyHostName { get; private set; }

    /// <summary>
    /// Nullable, so an endpoint with no recorded last-seen time reads as null rather than
    /// DateTime.MinValue.
    /// </summary>
    public DateTime? LastSeen { get; private set; }

    public string DeviceType { get; private set; }

    public string OS { get; private set; }

    public bool IsHidden { get; private set; }

    public bool IsDeactivated { get; private set; }

    public bool IsTrial { get; private set; }

    public DateTime? ActivationStatusTime { get; private set; }
  }
}
