using System;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.SkyStatusUsage.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusUsage
{
    /// <summary>
    /// Both members are marked Obsolete, and both messages point to ISkyStatusReportingClient. When
    /// a request has no optional values set, the most recent billing cycle is returned. This type
    /// imports System only for the Obsolete attribute.
    /// </summary>
    public interface ISkyStatusUsageClient : IUnityAPIServiceClient
    {
        /// <summary>
        /// Retrieve a configured site usage summary. The request has several optional parameters that can be passed in through the query string to filter results. When no optional parameters are passed on the request the response will return the most recent billing cycle Usage Summary.
        /// </summary>
        /// DEPRECATED: APIs under the SkyStatus.Usage scope are scheduled for End of Life effective October 1, 2020. 
        /// At that time this API will no longer be available. Please see SkyStatus.Reporting for possible alternatives.
        [Obsolete("DEPRECATED: APIs under the SkyStatus.Usage scope are scheduled for End of Life effective October 1, 2020. At that time this API will no longer be available. Please see SkyStatus.Reporting for possible alternatives.")]
        Task<GetSiteUsageSummaryResponse> GetSiteUsageSummaryAsync(GetSiteUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Retrieve a GSM usage summary. The request has several optional parameters that can be passed in through the query string to filter results. When no optional parameters are passed on the request the response will return the most recent billing cycle Usage Summary.
        /// </summary>
        /// DEPRECATED: APIs under the SkyStatus.Usage scope are scheduled for End of Life effective October 1, 2020. 
        /// At that time this API will no longer be available. Please see SkyStatus.Reporting for possible alternatives.
        [Obsolete("DEPRECATED: APIs under the SkyStatus.Usage scope are scheduled for End of Life effective October 1, 2020. At that time this API will no longer be available. Please see SkyStatus.Reporting for possible alternatives.")]
        Task<GetGsmUsageSummaryResponse> GetGsmUsageSummaryAsync(GetGsmUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken));
    }
}
