namespace Belnetia.UnityAPI.SDK.Client.SkyStatusSite
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Belnetia.UnityAPI.SDK.Client.SkyStatusSite.Models;

    public partial class SkyStatusSiteClient : UnityAPIServiceClient, ISkyStatusSiteClient, IUnityAPIServiceClient
    {
        /// <summary>
        /// Initializes a new instance of the SkyStatusSiteClient class.
        /// </summary>
        /// <param name="sdkClient">The SDK client used to execute the requests.</param>
        internal SkyStatusSiteClient(IUnityAPISDKClient sdkClient) : base(sdkClient)
        {
        }

        /// <summary>
        /// This API provides details about the status of the endpoints for a specific site ID.
        /// </summary>
        /// <param name="request">The GetSiteEndpointsStatusRequest instance with the parameters to be used in the query.</param>
        /// <param name="cancellationToken">Cancellation token to abort the request</param>
        /// <returns>The GetSiteEndpointsStatusResponse with the results of the query.</returns>
        public async Task<GetSiteEndpointsStatusResponse> GetSiteEndpointsStatusAsync(GetSiteEndpointsStatusRequest request, CancellationToken cancellationToken = default)
        {
            // Checked before ValidateModel, which is called on the request and would otherwise
            // fail with a null reference.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // Runs the data annotation checks first, so a missing KeyCode fails here before any
            // URI is built or any request is sent.
            request.ValidateModel();

            // KeyCode goes into the path as is, with no URL encoding, unlike the query values
            // below; a null becomes an empty segment.
            var unityRequestUri = new UnityAPIRequestUri("api/status/site/{keyCode}".Replace("{keyCode}", request.KeyCode ?? ""));

            // Blank or whitespace-only strings are left out, so the server never receives an empty
            // filter value.
            if (!string.IsNullOrWhiteSpace(request.MachineId))
            {
                unityRequestUri.AddParameterUrlEncoded("machineId", request.MachineId);
            }

            if (!string.IsNullOrWhiteSpace(request.ReturnedInfo))
            {
                unityRequestUri.AddParameterUrlEncoded("returnedInfo", request.ReturnedInfo);
            }

            // Optional values are only sent when set; the API default applies otherwise.
            if (request.ModifiedSince != null)
            {
                unityRequestUri.AddParameterUrlEncoded("modifiedSince", request.ModifiedSince);
            }

            if (request.BatchSize != null)
            {
                unityRequestUri.AddParameterUrlEncoded("batchSize", request.BatchSize);
            }

            // Passing the previous response's ContinuationToken here resumes paging; leave it
            // blank for the first page.
            if (!string.IsNullOrWhiteSpace(request.Continuation))
            {
                unityRequestUri.AddParameterUrlEncoded("continuation", request.Continuation);
            }

            // Every call in this client sends the bearer token; ConfigureAwait(false) avoids
            // resuming on the caller's context.
            return await SDKClient.ExecuteGetRequestAsync<GetSiteEndpointsStatusResponse>(unityRequestUri, needToken: true, cancellationToken: cancellationToken).ConfigureAwait(false);
        }
    }
}
