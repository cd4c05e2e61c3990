namespace Belnetia.UnityAPI.SDK.Client.SkyStatusSite
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Belnetia.UnityAPI.SDK.Client.SkyStatusSite.Models;

    public partial class SkyStatusSiteClient
    {
        /// <summary>
        /// This API provides details about the status of the DNS Protection enabled endpoints for a specific site ID.
        /// </summary>
        /// <param name="request">The GetSiteDnspEndpointsStatusRequest instance with the parameters to be used in the query.</param>
        /// <param name="cancellationToken">Cancellation token to abort the request</param>
        /// <returns>The GetSiteDnspEndpointsStatusResponse with the results of the query.</returns>
        public async Task<GetSiteDnspEndpointsStatusResponse> GetSiteDnspEndpointsStatusAsync(GetSiteDnspEndpointsStatusRequest request, CancellationToken cancellationToken = default)
        {
            // Checked before ValidateModel, which is called on the request and would otherwise
            // fail with a null reference.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // Runs the data annotation checks first, so a missing KeyCode fails before any request
            // is sent.
            request.ValidateModel();

            // KeyCode goes into the path without URL encoding; a null becomes an empty segment.
            // This endpoint has no ReturnedInfo option.
            var unityRequestUri = new UnityAPIRequestUri("api/status/site/dnsp/{keyCode}".Replace("{keyCode}", request.KeyCode ?? ""));

            // Blank or whitespace-only strings are left out, so empty filters are never sent.
            if (!string.IsNullOrWhiteSpace(request.MachineId))
            {
                unityRequestUri.AddParameterUrlEncoded("machineId", request.MachineId);
            }

            if (request.ModifiedSince != null)
            {
                unityRequestUri.AddParameterUrlEncoded("modifiedSince", request.ModifiedSince);
            }

            if (request.BatchSize != null)
            {
                unityRequestUri.AddParameterUrlEncoded("batchSize", request.BatchSize);
            }

            // Blank for the first page; otherwise the ContinuationToken from the previous
            // response.
            if (!string.IsNullOrWhiteSpace(request.Continuation))
            {
                unityRequestUri.AddParameterUrlEncoded("continuation", request.Continuation);
            }

            // Sent with the bearer token, like the site endpoints call.
            return await SDKClient.ExecuteGetRequestAsync<GetSiteDnspEndpointsStatusResponse>(unityRequestUri, needToken: true, cancellationToken: cancellationToken).ConfigureAwait(false);
        }
    }
}
