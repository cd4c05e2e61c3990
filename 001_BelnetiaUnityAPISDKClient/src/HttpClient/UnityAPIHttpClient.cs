/*
 * Sends the SDK's HTTP requests and turns the replies into typed response models. A single
 * HttpClient, built in the constructor with the base address, a JSON Accept header and the user
 * agent, serves every call. Each verb method logs the request, adds a Bearer header when a token
 * is given, and sends it. On a success status, HandleSuccessResponseAsync parses the body with
 * LitJson and attaches the status code and request id. On a failure status,
 * HandleFailedResponseAsync throws. POST can send either a JSON body or form fields gathered by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ThirdParty.Json.LitJson;
using Belnetia.UnityAPI.SDK.Logging;

namespace Belnetia.UnityAPI.SDK.Client.HttpClient
{
    /// <summary>
    /// Uri strings passed to each method may be relative; HttpClient resolves them against the base
    /// address set at construction.
    /// </summary>
    internal class UnityAPIHttpClient : IUnityAPIHttpClient
    {
        private Uri _baseUri;
        private string _userAgentString;
        /// <summary>
        /// Shared by every call for the life of this object, so the default headers set in
        /// InitializeHttpClient apply to every request.
        /// </summary>
        private System.Net.Http.HttpClient _httpClient;

        /// <summary>
        /// Both fields must be assigned before InitializeHttpClient runs, because it reads them.
        /// </summary>
        internal UnityAPIHttpClient(Uri baseUri, string userAgentString)
        {
            _baseUri = baseUri;
            _userAgentString = userAgentString;

            _httpClient = InitializeHttpClient();
        }

        /// <summary>
        /// Sends no body. A success status returns the parsed model, and a failure status throws
        /// from HandleFailedResponseAsync.
        /// </summary>
        public async Task<TResponse> DeleteAsync<TResponse>(
            string uri,
            string token = null,
            CancellationToken cancellationToken = default(CancellationToken))
            where TResponse : UnityAPIResponse, new()
        {
            // Only the uri is logged, since a DELETE carries no model.
            UnityAPISDKEventSource.Log.UnityHttpClient_Request(message: uri);

            using (var msg = new HttpRequestMessage(method: HttpMethod.Delete, requestUri: uri))
            {
                // A null token sends no Authorization header, so the call goes out unauthenticated
                // at this layer.
                if (token != null)
                {
                    msg.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }

                // The helpers read the body inside this block, before the response is disposed.
                using (var response = await _httpClient
                    .SendAsync(request: msg, cancellationToken: cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        return await HandleSuccessResponseAsync<TResponse>(uri: uri, response: response)
                            .ConfigureAwait(continueOnCapturedContext: false);
                    }
                    else
                    {
                        await HandleFailedResponseAsync(uri: uri, response: response)
                            .ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            // HandleFailedResponseAsync throws on every path, so this throw only gives the method
            // an ending the compiler accepts after the using blocks.
            throw new Exception("UnityHttpClientAsync: DeleteAsync: An unknown exception occured.");
        }

        /// <summary>
        /// Same flow as DeleteAsync: no body, optional Bearer header, then parse on success or
        /// throw on failure.
        /// </summary>
        public async Task<TResponse> GetAsync<TResponse>(
            string uri,
            string token = null,
            CancellationToken cancellationToken = default(CancellationToken))
            where TResponse : UnityAPIResponse, new()
        {
            UnityAPISDKEventSource.Log.UnityHttpClient_Request(message: uri);

            using (var msg = new HttpRequestMessage(method: HttpMethod.Get, requestUri: uri))
            {
                if (token != null)
                {
                    msg.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }

                using (var response = await _httpClient
                    .SendAsync(request: msg, cancellationToken: cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        return await HandleSuccessResponseAsync<TResponse>(uri: uri, response: response)
                            .ConfigureAwait(continueOnCapturedContext: false);
                    }
                    else
                    {
                        await HandleFailedResponseAsync(uri: uri, response: response)
                            .ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            throw new Exception("UnityHttpClientAsync: GetAsync: An unknown exception occured.");
        }

        /// <summary>
        /// The urlEncode flag picks both the body format and what is logged. True sends the
        /// request's string and string-array properties as form fields. False serializes the whole
        /// model to JSON.
        /// </summary>
        public async Task<TResponse> PostAsync<TRequest, TResponse>(
            string uri,
            TRequest request,
            string token = null,
            bool urlEncode = false,
            CancellationToken cancellationToken = default(CancellationToken))
            where TRequest : UnityAPIRequest
            where TResponse : UnityAPIResponse, new()
        {
            if (urlEncode)
            {
                // form-encoded requests carry credentials, so their content is not logged
                UnityAPISDKEventSource.Log.UnityHttpClient_Request(message: uri);
            }
            else
            {
                // JSON requests log the model's serialized JSON, shortened by TruncateString.
                LogRequestWithModel<TRequest>(uri: uri, model: request);
            }

            using (var msg = new HttpRequestMessage(method: HttpMethod.Post, requestUri: uri))
            {
                if (token != null)
                {
                    msg.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }

                if (urlEncode)
                {
                    // Only properties declared directly on the request's runtime type become
                    // fields; see GetComplexType for which ones.
                    msg.Content = new FormUrlEncodedContent(nameValueCollection: GetComplexType(request: request));
                }
                else
                {
                    msg.Content = GetJsonHttpContent(request: request);
                }

                using (var response = await _httpClient
                    .SendAsync(request: msg, cancellationToken: cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        return await HandleSuccessResponseAsync<TResponse>(uri: uri, response: response)
                            .ConfigureAwait(continueOnCapturedContext: false);
                    }
                    else
                    {
                        await HandleFailedResponseAsync(uri: uri, response: response)
                            .ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            throw new Exception("UnityHttpClientAsync: PostAsync: An unknown exception occured.");
        }

        /// <summary>
        /// Always sends a JSON body and always logs the model; unlike PostAsync it has no form
        /// option.
        /// </summary>
        public async Task<TResponse> PutAsync<TRequest, TResponse>(
            string uri,
            TRequest request,
            string token = null,
            CancellationToken cancellationToken = default(CancellationToken))
            where TRequest : UnityAPIRequest
            where TResponse : UnityAPIResponse, new()
        {
            LogRequestWithModel<TRequest>(uri: uri, model: request);

            using (var msg = new HttpRequestMessage(method: HttpMethod.Put, requestUri: uri))
            {
                if (token != null)
                {
                    msg.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }

                msg.Content = GetJsonHttpContent(request: request);

                using (var response = await _httpClient
                    .SendAsync(request: msg, cancellationToken: cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        return await HandleSuccessResponseAsync<TResponse>(uri: uri, response: response)
                            .ConfigureAwait(continueOnCapturedContext: false);
                    }
                    else
                    {
                        await HandleFailedResponseAsync(uri: uri, response: response)
                            .ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            throw new Exception("UnityHttpClientAsync: PutAsync: An unknown exception occured.");
        }

        /// <summary>
        /// Reads TypeInfo.DeclaredProperties, which covers properties declared on the runtime type
        /// itself, public or not, but none inherited from a base request class. Only string and
        /// string[] properties become pairs; ints, bools and other types are skipped without
        /// notice. A null string property still yields a pair, with a null value.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> GetComplexType(object request)
        {
            var props = request.GetType().GetTypeInfo().DeclaredProperties;

            var result = new List<KeyValuePair<string, string>>();
            foreach (var prop in props)
            {
                try
                {
                    // A string array becomes one space-joined value, so { "a", "b" } is sent as "a
                    // b". A null array is treated as empty.
                    if (prop.PropertyType == typeof(string[]))
                    {
                        var items = (string[]) prop.GetValue(request);
                        // Each element is prefixed with a space and Trim then drops the outer
                        // spaces. So { "a", "b" } builds " a b" and becomes "a b", while an empty
                        // or null array gives an empty string.
                        var item = string.Empty;
                        foreach (var t in items ?? Enumerable.Empty<string>())
                        {
                            item += " " + t;
                        }

                        result.Add(new KeyValuePair<string, string>(prop.Name, item.Trim()));
                    }
                    else if (prop.PropertyType == typeof(string))
                    {
                        result.Add(new KeyValuePair<string, string>(prop.Name, (string) prop.GetValue(request)));
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the base address, asks for JSON replies and adds the user agent, all as defaults
        /// every request inherits.
        /// </summary>
        private System.Net.Http.HttpClient InitializeHttpClient()
        {
            System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient()
            {
                BaseAddress = _baseUri,
                DefaultRequestHeaders = { Accept = { new MediaTypeWithQualityHeaderValue("application/json") } }
            };

            // ParseAdd throws FormatException when the string is not a valid User-Agent value,
            // which makes the constructor fail.
            httpClient.DefaultRequestHeaders.UserAgent.ParseAdd(_userAgentString);

            // Ties the lease timeout of the shared service point for the base address to the DNS
            // refresh timeout, so pooled connections are closed and reopened periodically and a
            // changed DNS entry is picked up. The service point is shared, so this also reaches
            // other clients using that host.
            ServicePointManager.FindServicePoint(httpClient.BaseAddress).ConnectionLeaseTimeout =
                ServicePointManager.DnsRefreshTimeout;

            return httpClient;
        }

        /// <summary>
        /// Serializes the model with LitJson, encodes it as UTF-8 and labels the body
        /// application/json.
        /// </summary>
        private static HttpContent GetJsonHttpContent(object request)
        {
            return new StringContent(
                content: JsonMapper.ToJson(obj: request),
                encoding: Encoding.UTF8,
                mediaType: "application/json");
        }

        /// <summary>
        /// Returns true only when the body parses as UnityAPIErrorResponse, its Error equals
        /// invalid_token ignoring case, and its Error_Description contains expired token ignoring
        /// case. For example, Error "INVALID_TOKEN" with "Expired token supplied" gives true, Error
        /// "invalid_request" gives false, and a body that fails to parse gives false.
        /// </summary>
        private static bool IsTokenExpiredException(string responseString)
        {
            UnityAPIErrorResponse errorResponse = null;
            try
            {
                errorResponse = JsonMapper.ToObject<UnityAPIErrorResponse>(responseString);
            }
            catch (Exception)
            {
                // unable to parse, must be some other error
                return false;
            }

            if (string.Equals(errorResponse.Error, "invalid_token", StringComparison.OrdinalIgnoreCase) &&
                errorResponse.Error_Description.IndexOf("expired token", StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Throws on every path. IsSuccessStatusCode is false for any status outside 200 to 299, so
        /// a 3xx lands here too.
        /// </summary>
        private static async Task HandleFailedResponseAsync(string uri, HttpResponseMessage response)
        {
            var statusCode = (int)response.StatusCode;

            var responseString = await response.Content.ReadAsStringAsync()
                .ConfigureAwait(continueOnCapturedContext: false);

            // A code under 500 is logged as a client error and checked for an expired token. So a
            // 401 with an expired token raises UnityAPISDKTokenExpiredException, while a 404
            // raises UnityAPIErrorException. A 503 skips that check, is logged as a service error,
            // and raises UnityAPIErrorException with the status and raw body.
            if (statusCode < 500)
            {
                UnityAPISDKEventSource.Log.UnityHttpClient_ClientErrorResponse(
                    message: uri,
                    detailedMessage: statusCode,
                    detailedMessage2: responseString);

                if (IsTokenExpiredException(responseString))
                {
                    throw new UnityAPISDKTokenExpiredException();
                }

                throw new UnityAPIErrorException(
                    message: responseString,
                    statusCode: statusCode,
                    responseString: responseString);
            }
            else
            {
                UnityAPISDKEventSource.Log.UnityHttpClient_ServiceErrorResponse(
                    message: uri,
                    detailedMessage: statusCode,
                    detailedMessage2: responseString);

                throw new UnityAPIErrorException(
                    message: responseString,
                    statusCode: statusCode,
                    responseString: responseString);
            }
        }

        /// <summary>
        /// Requires a parameterless TResponse so an empty reply can still produce a model.
        /// </summary>
        private async Task<TResponse> HandleSuccessResponseAsync<TResponse>(
            string uri,
            HttpResponseMessage response)
            where TResponse : UnityAPIResponse, new()
        {
            string responseString = await response.Content
                .ReadAsStringAsync()
                .ConfigureAwait(continueOnCapturedContext: false);

            // The normal event gets only the uri, while the verbose event also gets the full body.
            UnityAPISDKEventSource.Log.UnityHttpClient_SuccessResponse(message: uri);
            UnityAPISDKEventSource.Log.HttpResponseSuccessVerbose(message: uri, detailedMessage: responseString);

            // A body that is empty, whitespace, or the two-character JSON empty string "" becomes
            // a new TResponse without parsing. Any other body, such as {}, goes through
            // JsonMapper.
            var responseModel = (string.IsNullOrWhiteSpace(responseString) ||
                (responseString.Equals(@"""""", StringComparison.Ordinal)))
                ? new TResponse()
                : JsonMapper.ToObject<TResponse>(json: responseString);

            // Replaces any ResponseMetadata the body may have set with one built from the actual
            // HTTP status.
            responseModel.ResponseMetadata = new UnityAPIResponseMetadata
            {
                StatusCode = (int)response.StatusCode
            };

            IEnumerable<string> vals;
            // RequestId stays unset when the X-WRRequestId header is absent, and takes the first
            // value when the header is present.
            if (response.Headers.TryGetValues("X-WRRequestId", out vals))
            {
                responseModel.ResponseMetadata.RequestId = vals.FirstOrDefault() ?? "";
            }

            return responseModel;
        }

        /// <summary>
        /// Serializes the whole model, so every property reaches the log text, up to the length
        /// TruncateString keeps.
        /// </summary>
        private void LogRequestWithModel<TRequest>(string uri, TRequest model)
        {
            UnityAPISDKEventSource.Log.UnityHttpClient_RequestWithModel(
                message: uri,
                detailedMessage: TruncateString(value: JsonMapper.ToJson(obj: model)));
        }

        private static string TruncateString(string value)
        {
            return UnityAPISDKEventSource.TruncateString(value);
        }
    }
}
