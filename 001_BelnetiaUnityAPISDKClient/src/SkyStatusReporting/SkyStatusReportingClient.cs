/*
 * Builds status-report GET requests from the request models and hands them to the shared SDK
 * client. Every method follows the same order: reject a null request, call ValidateModel, fill the
 * route's placeholders from the request keys, and add only the query parameters that have values.
 * It then awaits ExecuteGetRequestAsync with the response type as the type argument. Path values
 * are substituted raw, while query values go through AddParameterUrlEncoded. The methods share no
 * state beyond the inherited SDKClient, so calls are independent and can run in any order.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting
{
  /// <summary>
  /// Stateless apart from what the base class holds; each method builds a fresh UnityAPIRequestUri
  /// per call.
  /// </summary>
  public class SkyStatusReportingClient : UnityAPIServiceClient, ISkyStatusReportingClient
  {
    /// <summary>
    /// Internal, so only code in this assembly can construct it; the sdkClient passed to the base
    /// becomes the SDKClient every method below calls.
    /// </summary>
    internal SkyStatusReportingClient(IUnityAPISDKClient sdkClient) : base(sdkClient)
    { }

    /// <summary>
    /// GSM-level endpoint summary; the route is the bare gsm/{gsmKey} path with no suffix. The
    /// default token is equivalent to CancellationToken.None and never cancels.
    /// </summary>
    public async Task<GetGsmEndpointsUsageSummaryResponse> GetGsmEndpointsUsageSummaryAsync(GetGsmEndpointsUsageSummaryRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      // Checked first, so a missing request throws ArgumentNullException naming "request" instead
      // of a NullReferenceException when request.GsmKey is read below.
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      // Runs before any URI is built, so nothing is sent for a model it rejects.
      request.ValidateModel();

      const string route = "api/status/reporting/gsm/{gsmKey}";
      // A null GsmKey becomes an empty segment; e.g. null yields "api/status/reporting/gsm/",
      // while "G1" yields "api/status/reporting/gsm/G1".
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "");
      var requestUri = new UnityAPIRequestUri(path);
      // Blank or whitespace-only values are dropped rather than sent as an empty reportType.
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      // The nullable date is passed as is; when it is null the parameter is left out and the
      // request carries no effectiveDate.
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }

      // ConfigureAwait(false) keeps the continuation off any captured synchronization context,
      // which avoids deadlocks when a caller blocks on the returned task.
      return await SDKClient.ExecuteGetRequestAsync<GetGsmEndpointsUsageSummaryResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }

    public async Task<GetSitesEndpointsUsageSummaryResponse> GetSitesEndpointsUsageSummaryAsync(GetSitesEndpointsUsageSummaryRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      request.ValidateModel();

      // Only GsmKey is substituted here, because this route covers all sites of the account.
      const string route = "api/status/reporting/gsm/{gsmKey}/sites";
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "");
      var requestUri = new UnityAPIRequestUri(path);
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }

      return await SDKClient.ExecuteGetRequestAsync<GetSitesEndpointsUsageSummaryResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }

    public async Task<GetSiteEndpointsUsageSummaryResponse> GetSiteEndpointsUsageSummaryAsync(GetSiteEndpointsUsageSummaryRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      request.ValidateModel();

      const string route = "api/status/reporting/gsm/{gsmKey}/sites/{keyCode}";
      // Replacements run gsmKey first and keyCode second; "G1" and "K9" give
      // "api/status/reporting/gsm/G1/sites/K9".
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "").Replace("{keyCode}", request.KeyCode ?? "");
      var requestUri = new UnityAPIRequestUri(path);
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }

      return await SDKClient.ExecuteGetRequestAsync<GetSiteEndpointsUsageSummaryResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }

    public async Task<GetGsmEndpointsUsageDetailsResponse> GetGsmEndpointsUsageDetailsAsync(GetGsmEndpointsUsageDetailsRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      request.ValidateModel();

      // Detail listings differ from the summaries only by the extra continuation parameter added
      // below.
      const string route = "api/status/reporting/gsm/{gsmKey}/endpoints";
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "");
      var requestUri = new UnityAPIRequestUri(path);
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }
      // Added last, after reportType and effectiveDate, and only when it has non-whitespace
      // content.
      if (!string.IsNullOrWhiteSpace(request.Continuation))
      {
        requestUri.AddParameterUrlEncoded("continuation", request.Continuation);
      }

      return await SDKClient.ExecuteGetRequestAsync<GetGsmEndpointsUsageDetailsResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }

    public async Task<GetSiteEndpointsUsageDetailsResponse> GetSiteEndpointsUsageDetailsAsync(GetSiteEndpointsUsageDetailsRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      request.ValidateModel();

      // Same two-key substitution as the site summary, with "/endpoints" appended; "G1" and "K9"
      // give ".../gsm/G1/sites/K9/endpoints".
      const string route = "api/status/reporting/gsm/{gsmKey}/sites/{keyCode}/endpoints";
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "").Replace("{keyCode}", request.KeyCode ?? "");
      var requestUri = new UnityAPIRequestUri(path);
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }
      if (!string.IsNullOrWhiteSpace(request.Continuation))
      {
        // As in the GSM-level listing, a blank continuation leaves the query parameter out.
        requestUri.AddParameterUrlEncoded("continuation", request.Continuation);
      }

      return await SDKClient.ExecuteGetRequestAsync<GetSiteEndpointsUsageDetailsResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }

    public async Task<GetGsmDnspUsageSummaryResponse> GetGsmDnspUsageSummaryAsync(GetGsmDnspUsageSummaryRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      request.ValidateModel();

      // GSM-wide DNSP totals; the suffix "/dnsp" follows the key directly.
      const string route = "api/status/reporting/gsm/{gsmKey}/dnsp";
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "");
      var requestUri = new UnityAPIRequestUri(path);
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }

      return await SDKClient.ExecuteGetRequestAsync<GetGsmDnspUsageSummaryResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }

    public async Task<GetSitesDnspUsageSummaryResponse> GetSitesDnspUsageSummaryAsync(GetSitesDnspUsageSummaryRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      request.ValidateModel();

      // Here "dnsp" is a literal segment after "sites", not a key. A single site's DNSP route
      // instead puts the keyCode between them, as in "sites/K9/dnsp".
      const string route = "api/status/reporting/gsm/{gsmKey}/sites/dnsp";
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "");
      var requestUri = new UnityAPIRequestUri(path);
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }

      return await SDKClient.ExecuteGetRequestAsync<GetSitesDnspUsageSummaryResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }

    public async Task<GetSiteDnspUsageSummaryResponse> GetSiteDnspUsageSummaryAsync(GetSiteDnspUsageSummaryRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      request.ValidateModel();
      
      // Both keys are substituted, giving e.g. "api/status/reporting/gsm/G1/sites/K9/dnsp".
      const string route = "api/status/reporting/gsm/{gsmKey}/sites/{keyCode}/dnsp";
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "").Replace("{keyCode}", request.KeyCode ?? "");      
      var requestUri = new UnityAPIRequestUri(path);
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }

      return await SDKClient.ExecuteGetRequestAsync<GetSiteDnspUsageSummaryResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }

    public async Task<GetGsmWsatUsageSummaryResponse> GetGsmWsatUsageSummaryAsync(GetGsmWsatUsageSummaryRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      request.ValidateModel();

      // WSAT routes mirror the DNSP trio: GSM-wide, all sites and one site.
      const string route = "api/status/reporting/gsm/{gsmKey}/wsat";
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "");
      var requestUri = new UnityAPIRequestUri(path);
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }

      return await SDKClient.ExecuteGetRequestAsync<GetGsmWsatUsageSummaryResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }

    public async Task<GetSitesWsatUsageSummaryResponse> GetSitesWsatUsageSummaryAsync(GetSitesWsatUsageSummaryRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      request.ValidateModel();

      // Literal "sites/wsat" with GsmKey as the only substitution.
      const string route = "api/status/reporting/gsm/{gsmKey}/sites/wsat";
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "");
      var requestUri = new UnityAPIRequestUri(path);
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }

      return await SDKClient.ExecuteGetRequestAsync<GetSitesWsatUsageSummaryResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }

    public async Task<GetSiteWsatUsageSummaryResponse> GetSiteWsatUsageSummaryAsync(GetSiteWsatUsageSummaryRequest request, CancellationToken cancellationToken = new CancellationToken())
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      request.ValidateModel();

      // Two-key substitution with "/wsat" appended; "G1" and "K9" give ".../gsm/G1/sites/K9/wsat".
      const string route = "api/status/reporting/gsm/{gsmKey}/sites/{keyCode}/wsat";
      var path = route.Replace("{gsmKey}", request.GsmKey ?? "").Replace("{keyCode}", request.KeyCode ?? "");
      var requestUri = new UnityAPIRequestUri(path);
      if (!string.IsNullOrWhiteSpace(request.ReportType))
      {
        requestUri.AddParameterUrlEncoded("reportType", request.ReportType);
      }
      if (request.EffectiveDate != null)
      {
        requestUri.AddParameterUrlEncoded("effectiveDate", request.EffectiveDate);
      }

      // Like every method here, it returns whatever ExecuteGetRequestAsync produces for the
      // response type, with no post-processing.
      return await SDKClient.ExecuteGetRequestAsync<GetSiteWsatUsageSummaryResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
    }
  }
}
