/*
 * Declares the reporting client for usage of endpoints, Dnsp and Wsat, each queryable at Gsm,
 * Sites and Site scope. Every method takes its own request type and an optional cancellation
 * token, and returns a task of the matching response type.
 */
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusReporting
{
    /// <summary>
    /// Shares the IUnityAPIServiceClient base with the other scope clients in this document.
    /// </summary>
    public interface ISkyStatusReportingClient : IUnityAPIServiceClient
    {
        /// <summary>
        /// Endpoint summaries come in Gsm, Sites and Site forms, and the Dnsp and Wsat groups below
        /// repeat the same three scopes.
        /// </summary>
        Task<GetGsmEndpointsUsageSummaryResponse> GetGsmEndpointsUsageSummaryAsync(GetGsmEndpointsUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
        Task<GetSitesEndpointsUsageSummaryResponse> GetSitesEndpointsUsageSummaryAsync(GetSitesEndpointsUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
        Task<GetSiteEndpointsUsageSummaryResponse> GetSiteEndpointsUsageSummaryAsync(GetSiteEndpointsUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Details calls exist only for endpoint usage, and only at Gsm and single-Site scope, with
        /// no Sites form.
        /// </summary>
        Task<GetGsmEndpointsUsageDetailsResponse> GetGsmEndpointsUsageDetailsAsync(GetGsmEndpointsUsageDetailsRequest request, CancellationToken cancellationToken = default(CancellationToken));
        Task<GetSiteEndpointsUsageDetailsResponse> GetSiteEndpointsUsageDetailsAsync(GetSiteEndpointsUsageDetailsRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Dnsp usage offers summaries only, one per scope.
        /// </summary>
        Task<GetGsmDnspUsageSummaryResponse> GetGsmDnspUsageSummaryAsync(GetGsmDnspUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
        Task<GetSitesDnspUsageSummaryResponse> GetSitesDnspUsageSummaryAsync(GetSitesDnspUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
        Task<GetSiteDnspUsageSummaryResponse> GetSiteDnspUsageSummaryAsync(GetSiteDnspUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Wsat mirrors Dnsp: three summary scopes and no details call.
        /// </summary>
        Task<GetGsmWsatUsageSummaryResponse> GetGsmWsatUsageSummaryAsync(GetGsmWsatUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
        Task<GetSitesWsatUsageSummaryResponse> GetSitesWsatUsageSummaryAsync(GetSitesWsatUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
        Task<GetSiteWsatUsageSummaryResponse> GetSiteWsatUsageSummaryAsync(GetSiteWsatUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
    }
}
