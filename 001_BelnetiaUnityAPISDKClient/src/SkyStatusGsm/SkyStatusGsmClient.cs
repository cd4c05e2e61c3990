/*
 * Turns each status request into a GET call. Each method checks the request for null, validates
 * it, puts KeyCode into the URL path, adds each set filter as a URL-encoded query parameter and
 * passes the URI to the shared SDK client. The two methods differ only in path, response type and
 * the extra returnedInfo parameter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusGsm
{
    public class SkyStatusGsmClient : UnityAPIServiceClient, ISkyStatusGsmClient
    {
        /// <summary>
        /// Internal, so only code in this assembly can create the client; all calls go through the
        /// sdkClient passed to the base class.
        /// </summary>
        internal SkyStatusGsmClient(IUnityAPISDKClient sdkClient) : base(sdkClient)
        {
        }

		public async Task<GetGsmEndpointsStatusResponse> GetGsmEndpointsStatusAsync(GetGsmEndpointsStatusRequest request, CancellationToken cancellationToken = default)
        {
			// Because the method is async, this exception is stored in the returned task and
			// surfaces when the task is awaited.
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}

			request.ValidateModel();

			var urlPath	= "api/status/gsm/{keyCode}";
			// For a KeyCode of "ABC" the path becomes api/status/gsm/ABC; a null KeyCode is
			// replaced by an empty string, which gives api/status/gsm/.
			var uri		= new UnityAPIRequestUri(urlPath.Replace("{keyCode}", request.KeyCode ?? ""));

			// Whitespace-only values such as "  " are skipped just like null, so blank filters
			// never reach the query string.
			if (string.IsNullOrWhiteSpace(request.MachineId) == false)
			{
				uri.AddParameterUrlEncoded("machineId", request.MachineId);
			}
			
			if (string.IsNullOrWhiteSpace(request.ReturnedInfo) == false)
			{
				uri.AddParameterUrlEncoded("returnedInfo", request.ReturnedInfo);
			}
			
			if (request.ModifiedSince.HasValue == true)
			{
				uri.AddParameterUrlEncoded("modifiedSince", request.ModifiedSince);
			}
			
			if (request.BatchSize.HasValue == true)
			{
				uri.AddParameterUrlEncoded("batchSize", request.BatchSize);
			}
			
			if (string.IsNullOrWhiteSpace(request.Continuation) == false)
			{
				uri.AddParameterUrlEncoded("continuation", request.Continuation);
			}
			
			// ConfigureAwait(false) lets the continuation run without returning to the caller's
			// synchronization context.
			return await SDKClient.ExecuteGetRequestAsync<GetGsmEndpointsStatusResponse>(uri, true, cancellationToken).ConfigureAwait(false);
		}
        public async Task<GetGsmDnspEndpointsStatusResponse> GetGsmDnspEndpointsStatusAsync(GetGsmDnspEndpointsStatusRequest request, CancellationToken cancellationToken = default)
        {
			if (request == null)
			{
				throw new ArgumentNullException("request");
			}

			request.ValidateModel();

			var urlPath	= "api/status/gsm/dnsp/{keyCode}";
			// Unlike the full query, this one adds no returnedInfo parameter after the path.
			var uri		= new UnityAPIRequestUri(urlPath.Replace("{keyCode}", request.KeyCode ?? ""));

			if (string.IsNullOrWhiteSpace(request.MachineId) == false)
			{
				uri.AddParameterUrlEncoded("machineId", request.MachineId);
			}
			
			if (request.ModifiedSince.HasValue == true)
			{
				uri.AddParameterUrlEncoded("modifiedSince", request.ModifiedSince);
			}
			
			if (request.BatchSize.HasValue == true)
			{
				uri.AddParameterUrlEncoded("batchSize", request.BatchSize);
			}
			
			if (string.IsNullOrWhiteSpace(request.Continuation) == false)
			{
				uri.AddParameterUrlEncoded("continuation", request.Continuation);
			}
			
			return await SDKClient.ExecuteGetRequestAsync<GetGsmDnspEndpointsStatusResponse>(uri, true, cancellationToken).ConfigureAwait(false);
		}
    }
}
