using System;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.SkyStatusUsage.Models;

namespace Belnetia.UnityAPI.SDK.Client.SkyStatusUsage
{
    /// <summary>
    /// The SkyStatus Usage resource provides information on resource utilization metrics, such as license count and usage.
    /// </summary>
    public class SkyStatusUsageClient: UnityAPIServiceClient, ISkyStatusUsageClient
	{
        /// <summary>
        /// Internal constructor, so callers outside the assembly reach it through the SDK client's
        /// service-client factory.
        /// </summary>
        internal SkyStatusUsageClient(IUnityAPISDKClient sdkClient) : base(sdkClient) { }

        /// <summary>
        /// Gets site usage summary details.
        /// 
        /// DEPRECATED: APIs under the SkyStatus.Usage scope are scheduled for End of Life effective October 1, 2020. At that time this API will no longer be available. Please see SkyStatus.Reporting for possible alternatives.
        /// </summary>
        /// <param name="request">The properties for the request.</param>
        /// <param name="cancellationToken">The <see cref="System.Threading.CancellationToken"/> object for the service call.</param>
        /// <returns><see cref="GetSiteUsageSummaryResponse"/> object representing the response from the service.</returns>
        /// <exception cref="UnityAPIException">Base class of all Unity API SDK exceptions. Represents an error in the SDK.</exception>
        /// <exception cref="UnityAPIResponseParsingException">
        /// 	<para>An unexpected response was received from the webservice, such as one that is not valid JSON.</para>
        /// 	<para>This exception is raised by <see cref="UnityAPISDKClient"/> when a response is not received in the correct format.</para>
        /// </exception>
        /// <exception cref="UnityAPIErrorException">
        /// 	<para>The request resulted in an error being returned by the webservice.</para>
        /// 	<para>This is a base class for a number of specific exceptions based on the result status code of the request.</para>
        /// </exception>
        /// <exception cref="UnityAPIErrorValidationException">Indicates that the service response was Bad Request (400) and indicates validation errors in the request.</exception>
        /// <exception cref="UnityAPIErrorAuthorizationException">
        /// 	<para>Indicates that the authorization token is incorrect.</para>
        /// 	<para>Typically it indicates the token is not specified or the application providing the token does not have access to the requested operation.</para>
        /// 	<para>Response was Unauthorized (401) or Forbidden (403).</para>
        /// </exception>
        /// <exception cref="UnityAPIErrorNotFoundException">Indicates that the object requested could not be found. Response was Not Found (404).</exception>
        /// <exception cref="UnityAPIErrorRateLimitException">
        /// 	<para>Indicates that the client is being throttled.</para>
        /// 	<para>Response was Too Many Requests (429).</para>
        /// </exception>
        /// <exception cref="UnityAPIErrorInternalException">Indicates that the server encountered an internal error processing the request. The error response message should indicate the nature of the problem for logging. Response was Internal Server Error (500).</exception>
        /// <exception cref="UnityAPIErrorServiceUnavailableException">Indicates that the service is currently unavailable. This is often a transient state and can be resolved by waiting some period of time before trying again. Response is typically Service Unavailable (503) or Gateway Timeout (504).</exception>
        [Obsolete("DEPRECATED: APIs under the SkyStatus.Usage scope are scheduled for End of Life effective October 1, 2020. At that time this API will no longer be available. Please see SkyStatus.Reporting for possible alternatives.")]
        public async Task<GetSiteUsageSummaryResponse> GetSiteUsageSummaryAsync(GetSiteUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
			// parameter validation
			if (request == null)
                throw new ArgumentNullException("request");
            // Validates the request before building the URI, so an invalid model never reaches the
            // network.
            request.ValidateModel();
            
            // create request
        	var uri = "api/usage/site/{keyCode}";
            // A null KeyCode becomes an empty path segment instead of throwing; the value is put
            // into the path as is, without encoding.
            var httpRequestURI = new UnityAPIRequestUri(uri.Replace("{keyCode}", request.KeyCode ?? ""));
            // Optional query parameters are added only when set; a blank continuation is left out.
            if (request.BillingDate != null)
                httpRequestURI.AddParameterUrlEncoded("billingDate", request.BillingDate);
            if (!String.IsNullOrWhiteSpace(request.Continuation))
                httpRequestURI.AddParameterUrlEncoded("continuation", request.Continuation);
            
            // Execute request
            return await SDKClient.ExecuteGetRequestAsync<GetSiteUsageSummaryResponse>((Uri)httpRequestURI, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets device usage summary details.
        /// 
        /// DEPRECATED: APIs under the SkyStatus.Usage scope are scheduled for End of Life effective October 1, 2020. At that time this API will no longer be available. Please see SkyStatus.Reporting for possible alternatives.
        /// </summary>
        /// <param name="request">The properties for the request.</param>
        /// <param name="cancellationToken">The <see cref="System.Threading.CancellationToken"/> object for the service call.</param>
        /// <returns><see cref="GetGsmUsageSummaryResponse"/> object representing the response from the service.</returns>
        /// <exception cref="UnityAPIException">Base class of all Unity API SDK exceptions. Represents an error in the SDK.</exception>
        /// <exception cref="UnityAPIResponseParsingException">
        /// 	<para>An unexpected response was received from the webservice, such as one that is not valid JSON.</para>
        /// 	<para>This exception is raised by <see cref="UnityAPISDKClient"/> when a response is not received in the correct format.</para>
        /// </exception>
        /// <exception cref="UnityAPIErrorException">
        /// 	<para>The request resulted in an error being returned by the webservice.</para>
        /// 	<para>This is a base class for a number of specific exceptions based on the result status code of the request.</para>
        /// </exception>
        /// <exception cref="UnityAPIErrorValidationException">Indicates that the service response was Bad Request (400) and indicates validation errors in the request.</exception>
        /// <exception cref="UnityAPIErrorAuthorizationException">
        /// 	<para>Indicates that the authorization token is incorrect.</para>
        /// 	<para>Typically it indicates the token is not specified or the application providing the token does not have access to the requested operation.</para>
        /// 	<para>Response was Unauthorized (401) or Forbidden (403).</para>
        /// </exception>
        /// <exception cref="UnityAPIErrorNotFoundException">Indicates that the object requested could not be found. Response was Not Found (404).</exception>
        /// <exception cref="UnityAPIErrorRateLimitException">
        /// 	<para>Indicates that the client is being throttled.</para>
        /// 	<para>Response was Too Many Requests (429).</para>
        /// </exception>
        /// <exception cref="UnityAPIErrorInternalException">Indicates that the server encountered an internal error processing the request. The error response message should indicate the nature of the problem for logging. Response was Internal Server Error (500).</exception>
        /// <exception cref="UnityAPIErrorServiceUnavailableException">Indicates that the service is currently unavailable. This is often a transient state and can be resolved by waiting some period of time before trying again. Response is typically Service Unavailable (503) or Gateway Timeout (504).</exception>
        [Obsolete("DEPRECATED: APIs under the SkyStatus.Usage scope are scheduled for End of Life effective October 1, 2020. At that time this API will no longer be available. Please see SkyStatus.Reporting for possible alternatives.")]
        public async Task<GetGsmUsageSummaryResponse> GetGsmUsageSummaryAsync(GetGsmUsageSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
			// parameter validation
			if (request == null)
                throw new ArgumentNullException("request");
            // Validates the request before building the URI, so an invalid model never reaches the
            // network.
            request.ValidateModel();
            
            // create request
        	var uri = "api/usage/gsm/{keyCode}";
            // A null KeyCode becomes an empty path segment; the value is inserted as is, without
            // encoding.
            var httpRequestURI = new UnityAPIRequestUri(uri.Replace("{keyCode}", request.KeyCode ?? ""));
            if (request.BillingDate != null)
                httpRequestURI.AddParameterUrlEncoded("billingDate", request.BillingDate);
            // A blank or whitespace continuation is left out, so a query without it returns the
            // first page.
            if (!String.IsNullOrWhiteSpace(request.Continuation))
                httpRequestURI.AddParameterUrlEncoded("continuation", request.Continuation);
            
            // Execute request
            return await SDKClient.ExecuteGetRequestAsync<GetGsmUsageSummaryResponse>((Uri)httpRequestURI, true, cancellationToken).ConfigureAwait(false);
        }
    }
}
