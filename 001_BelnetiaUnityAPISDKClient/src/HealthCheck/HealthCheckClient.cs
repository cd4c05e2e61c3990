using System;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.HealthCheck.Models;

namespace Belnetia.UnityAPI.SDK.Client.HealthCheck
{
    /// <summary>
    /// Service client used to access the HealthCheck Service belnetia.unity.api.clients.
    /// This service is used to gather information about Unity API status.
    /// </summary>
    public class HealthCheckClient : UnityAPIServiceClient, IHealthCheckClient
    {
        #region Initialization

        /// <summary>
        /// Created only from inside the SDK; callers get it through the SDK client.
        /// </summary>
        internal HealthCheckClient(IUnityAPISDKClient sdkClient)
            : base(sdkClient: sdkClient)
        { }

        #endregion

        #region API Client Methods

        /// <summary>
        /// Asynchronously returns the status of the service.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<PingResponse> PingAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Both health endpoints still need authentication, so an invalid token fails here as
            // it would on any other call.
            var uri = new UnityAPIRequestUri(relativePath: "api/health/ping");

            return await SDKClient
                .ExecuteGetRequestAsync<PingResponse>(
                    relativeUri: uri,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously returns the Version of the Service along with the loaded extensions.
        /// An unload extension may indicate an error state.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<GetVersionResponse> GetVersionAsync(
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // The response lists the loaded extensions; one that is expected but missing may point
            // to an error state on the service.
            var uri = new UnityAPIRequestUri(relativePath: "api/health/version");

            return await SDKClient
                .ExecuteGetRequestAsync<GetVersionResponse>(
                    relativeUri: uri,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        #endregion
    }
}
