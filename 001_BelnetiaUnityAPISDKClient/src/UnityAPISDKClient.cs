using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.HttpClient;
using Belnetia.UnityAPI.SDK.Client.Model;
using Belnetia.UnityAPI.SDK.Logging;

namespace Belnetia.UnityAPI.SDK.Client
{
    /// <summary>
    /// Client for the management API that owns one copy of the credentials, renews the access token
    /// under a single-slot semaphore and retries server errors through ExecuteWithRetries.
    /// </summary>
    public class UnityAPISDKClient : IUnityAPISDKClient, IDisposable
    {
        private readonly UnityAPISDKCredentials _sdkCredentials;
        private readonly bool _autoRefreshEnabled;
        private readonly SemaphoreSlim _requestSemaphore;
        private readonly ConcurrentDictionary<Type, object> _serviceClients;
        private bool _disposedValue = false;
        private bool _disconnected = false;
        private Lazy<string> _lazyUserAgentString;
        private Lazy<IUnityAPIHttpClient> _lazyAuthHttpClient;
        private Lazy<IUnityAPIHttpClient> _lazyAPIHttpClient;

        // Constants for standard exception messages
        private const string STRING_COULD_NOT_REFRESH_ACCESS_TOKEN = "UnityAPISDKClient: Could not refresh access token";

        /// <summary>
        /// Create a new client instance with default autorefresh behavior.
        /// </summary>
        /// <param name="sdkCredentials">Credentials</param>
        public UnityAPISDKClient(UnityAPISDKCredentials sdkCredentials)
            : this(sdkCredentials, true) { }

        /// <summary>
        /// Create a new client instance with the specified autorefresh behavior.
        /// </summary>
        /// <param name="sdkCredentials">Credentials</param>
        /// <param name="autoRefreshEnabled">If true (default), the client will continue to refresh the access token
        /// automatically. If false, the client will soft-lock to the current access token and must be manually
        /// refreshed or re-initialized.</param>
        public UnityAPISDKClient(UnityAPISDKCredentials sdkCredentials, bool autoRefreshEnabled)
        {
            if (sdkCredentials == null)
                throw new ArgumentNullException("sdkCredentials");
            
            // Create a deep copy of the credentials to use in the client + may be updated on token refresh
            _sdkCredentials = CopyCredentials(sdkCredentials);

            _autoRefreshEnabled = autoRefreshEnabled;

            // A single slot makes token reads, refreshes and credential copies mutually exclusive,
            // so a refresh cannot interleave with another refresh or with a copy.
            _requestSemaphore = new SemaphoreSlim(1, 1);

            // Keyed by the requested type, so each service client type is created at most once per
            // SDK client.
            _serviceClients = new ConcurrentDictionary<Type, object>();

            // Track lazy initialization since we may not need all http clients
            _lazyUserAgentString = new Lazy<string>(() => GetUserAgentString(_sdkCredentials.UserAgentInformation));
            // The lazy HTTP clients are built on first use, from the base URIs held in the copied
            // credentials.
            _lazyAuthHttpClient = new Lazy<IUnityAPIHttpClient>(() => InitializeAuthHttpClient());
            _lazyAPIHttpClient = new Lazy<IUnityAPIHttpClient>(() => InitializeAPIHttpClient());
        }

        public bool AutoRefreshEnabled { get { return _autoRefreshEnabled; } }

        private IUnityAPIHttpClient AuthHttpClient { get { return _lazyAuthHttpClient.Value; } }

        private IUnityAPIHttpClient APIHttpClient { get { return _lazyAPIHttpClient.Value; } }

        /// <inheritdoc />
        public UnityAPISDKCredentials GetSDKCredentials() {
            // Taking the semaphore keeps a concurrent refresh from changing the token fields while
            // the copy is made.
            _requestSemaphore.Wait();
            var credentials = CopyCredentials(_sdkCredentials);
            _requestSemaphore.Release();
            return credentials;
        }

        /// <inheritdoc />
        public async Task RefreshAccessTokenAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            await RefreshAsync(false, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public void Disconnect()
        {
            // Only a flag; later token requests and refreshes throw
            // UnityAPISDKDisconnectedException, while calls that pass needToken false still go
            // out.
            _disconnected = true;
        }

        /// <inheritdoc />
        public TClient GetOrAddServiceClient<TClient>(Func<TClient> fnCreateClient) where TClient : IUnityAPIServiceClient
        {
            // Under contention the factory can run more than once, but only one result is stored
            // and returned for the type.
            var client = _serviceClients.GetOrAdd(typeof(TClient), k => fnCreateClient());

            // Guards against a different object stored under this type key.
            if (!(client is TClient))
                throw new Exception("UnityAPISDKClient: The service client is not of type '" + typeof(TClient).Name + "'.");

            return (TClient)client;
        }

        /// <inheritdoc />
        public async Task<TResponse> ExecuteGetRequestAsync<TResponse>(Uri relativeUri, bool needToken = true, CancellationToken cancellationToken = default(CancellationToken))
            where TResponse : UnityAPIResponse, new()
        {
            if (null == relativeUri)
                throw new ArgumentNullException("relativeUri");

            return await GetWithRetriesAsync<TResponse>(relativeUri.ToString(), needToken, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<TResponse> ExecutePutRequestAsync<TRequest, TResponse>(Uri relativeUri, TRequest request, bool needToken = true, CancellationToken cancellationToken = default(CancellationToken))
            where TRequest : UnityAPIRequest
            where TResponse : UnityAPIResponse, new()
        {
            if (null == relativeUri)
                throw new ArgumentNullException("relativeUri");
            if (null == request)
                throw new ArgumentNullException("request");

            return await PutWithRetriesAsync<TRequest, TResponse>(relativeUri.ToString(), request, needToken, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<TResponse> ExecutePostRequestAsync<TRequest, TResponse>(Uri relativeUri, TRequest request, bool needToken = true, CancellationToken cancellationToken = default(CancellationToken))
            where TRequest : UnityAPIRequest
            where TResponse : UnityAPIResponse, new()
        {
            if (null == relativeUri)
                throw new ArgumentNullException("relativeUri");
            if (null == request)
                throw new ArgumentNullException("request");

            return await PostWithRetriesAsync<TRequest, TResponse>(relativeUri.ToString(), request, needToken, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<TResponse> ExecuteDeleteRequestAsync<TResponse>(Uri relativeUri, bool needToken = true, CancellationToken cancellationToken = default(CancellationToken))
            where TResponse : UnityAPIResponse, new()
        {
            if (null == relativeUri)
                throw new ArgumentNullException("relativeUri");

            return await DeleteWithRetriesAsync<TResponse>(relativeUri.ToString(), needToken, cancellationToken).ConfigureAwait(false);
        }

        internal async Task<TResponse> GetWithRetriesAsync<TResponse>(
            string uri, bool needToken = true, CancellationToken cancellationToken = default(CancellationToken))
            where TResponse : UnityAPIResponse, new()
        {
            // The token is fetched inside the retried delegate, so every attempt reads the current
            // token and a refresh between attempts is picked up.
            return await ExecuteWithRetries<TResponse>(async c =>
            {
                string accessToken = null;
                if (needToken)
                {
                    accessToken = await GetAccessTokenAsync(c).ConfigureAwait(false);
                }

                return await APIHttpClient.GetAsync<TResponse>(uri, accessToken, c).ConfigureAwait(false);
            },
            _sdkCredentials.NumErrorRetries,
            cancellationToken).ConfigureAwait(false);
        }

        internal async Task<TResponse> PutWithRetriesAsync<TRequest, TResponse>(
            string uri, TRequest request, bool needToken = true, CancellationToken cancellationToken = default(CancellationToken))
            where TRequest : UnityAPIRequest
            where TResponse : UnityAPIResponse, new()
        {
            return await ExecuteWithRetries<TResponse>(async c =>
            {
                string accessToken = null;
                if (needToken)
                {
                    accessToken = await GetAccessTokenAsync(c).ConfigureAwait(false);
                }

                return await APIHttpClient.PutAsync<TRequest, TResponse>(uri, request, accessToken, c).ConfigureAwait(false);
            }, 
            _sdkCredentials.NumErrorRetries,
            cancellationToken).ConfigureAwait(false);
        }

        internal async Task<TResponse> PostWithRetriesAsync<TRequest, TResponse>(
            string uri, TRequest request, bool needToken = true, CancellationToken cancellationToken = default(CancellationToken))
            where TRequest : UnityAPIRequest
            where TResponse : UnityAPIResponse, new()
        {
            return await ExecuteWithRetries<TResponse>(async c =>
            {
                string accessToken = null;
                if (needToken)
                {
                    accessToken = await GetAccessTokenAsync(c).ConfigureAwait(false);
                }

                // The false argument to PostAsync differs from the auth requests, which pass true.
                return await APIHttpClient.PostAsync<TRequest, TResponse>(uri, request, accessToken, false, c).ConfigureAwait(false);
            }, 
            _sdkCredentials.NumErrorRetries,
            cancellationToken).ConfigureAwait(false);
        }

        internal async Task<TResponse> DeleteWithRetriesAsync<TResponse>(
            string uri, bool needToken = true, CancellationToken cancellationToken = default(CancellationToken))
            where TResponse : UnityAPIResponse, new()
        {
            return await ExecuteWithRetries<TResponse>(async c =>
            {
                string accessToken = null;
                if (needToken)
                {
                    accessToken = await GetAccessTokenAsync(c).ConfigureAwait(false);
                }

                return await APIHttpClient.DeleteAsync<TResponse>(uri, accessToken, c).ConfigureAwait(false);
            }, 
            _sdkCredentials.NumErrorRetries,
            cancellationToken).ConfigureAwait(false);
        }

        // Most Unity API operations are idempotent and can be safely retried. Any API that might not be
        // idempotent should likely be refactored to have a corresponding "check" and can be marked as
        // "do not retry" in the client interface if that is not possible. If an API appears that is not
        // idempotent, check that it does not appear to have caused an issue that would warrent a retry
        // and disable retries for that operation.
        internal static async Task<TResponse> ExecuteWithRetries<TResponse>(
            Func<CancellationToken, Task<TResponse>> fn, int numRetries, CancellationToken cancellationToken)
            where TResponse : UnityAPIResponse
        {
            // Delays double after each failed attempt: with numRetries 3, the waits are 1 s, 2 s
            // and 4 s, so 7 s in total before the fourth try.
            var delayMilliseconds = 1000;
            var totalStopWatch = Stopwatch.StartNew();
            var timings = new List<UnityAPIRequestTiming>();

            // The counter starts at 0, so on success NumRetries is the number of failed attempts
            // before it.
            for (int consecutiveFailureAttempts = 0; consecutiveFailureAttempts <= numRetries; consecutiveFailureAttempts++)
            {
                var start = DateTime.UtcNow;
                try
                {
                    var response = await fn.Invoke(cancellationToken).ConfigureAwait(false);

                    // On success, update metadata and return
                    var end = DateTime.UtcNow;
                    // Each attempt adds one timing entry, so a response or exception carries every
                    // attempt's timing.
                    timings.Add(new UnityAPIRequestTiming()
                    {
                        Start = start,
                        End = end,
                        Duration = (end - start),
                    });

                    response.ResponseMetadata.TotalDuration = totalStopWatch.Elapsed;
                    response.ResponseMetadata.Timings = timings;
                    response.ResponseMetadata.NumRetries = consecutiveFailureAttempts;
                    return response;
                }
                catch (UnityAPIErrorException er)
                {
                    // On a service error, check if the error warrents a retry.
                    // Retry on server-side errors up to max-retries.
                    // Don't retry on client-side errors.
                    var end = DateTime.UtcNow;
                    timings.Add(new UnityAPIRequestTiming()
                    {
                        Start = start,
                        End = end,
                        Duration = (end - start),
                    });
                    // Status codes below 500 are thrown at once, and the last server error is
                    // thrown once the retries are used up.
                    if (er.StatusCode >= 500 && consecutiveFailureAttempts < numRetries)
                    {
                        // Allow fall-through to the retry
                    }
                    else
                    {
                        // Augment exception error metadata and rethrow
                        er.TotalDuration = totalStopWatch.Elapsed;
                        er.Timings = timings;
                        er.NumRetries = consecutiveFailureAttempts;
                        // A bare throw keeps the original stack trace.
                        throw;
                    }
                }

                // "Wait" before retrying via the response fn
                await Task.Delay(delayMilliseconds, cancellationToken).ConfigureAwait(false);
                delayMilliseconds *= 2;
            }

            // This should never be reachable if retry behaved as expected
            throw new InvalidOperationException();
        }

        // Copies credentials to a new, unique instance of credentials initialized with the same
        // values as the source credentialss.
        internal static UnityAPISDKCredentials CopyCredentials(UnityAPISDKCredentials source)
        {
            // Scopes is copied to a new array so the copy does not share the source's array; null
            // Scopes would throw here.
            return UnityAPISDKCredentials.CreateFromCredentials(
                source.AuthServerBaseUri,
                source.ApiServerBaseUri,
                source.ClientId,
                source.ClientSecret,
                source.AccessToken,
                source.AccessTokenExpiry,
                source.RefreshToken,
                source.Scopes.ToArray(),
                source.UserAgentInformation,
                source.NumErrorRetries
            );
        }

        // Replaces a token value with a marker so it does not end up in logs.
        internal static string RedactToken(string token)
        {
            // Null and empty values pass through unchanged, so logs still show that no token was
            // present.
            return String.IsNullOrEmpty(token) ? token : "<redacted>";
        }

        // Refresh the access token if needed and return it.
        // Should only be called by the client.
        internal async Task<string> GetAccessTokenAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Concurrent callers wait here, so when the token is near expiry only the first one
            // refreshes and the rest see the new token.
            await _requestSemaphore.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                if (_disconnected)
                {
                    throw new UnityAPISDKDisconnectedException();
                }
                else if (!_autoRefreshEnabled)
                {
                    // Just return the static token data we have without considering expiry etc
                    return _sdkCredentials.AccessToken;
                }
                else
                {
                    // The token is refreshed one minute early: a token expiring at 12:00:00 is
                    // renewed by any call from 11:59:00 on.
                    if (DateTime.UtcNow >= _sdkCredentials.AccessTokenExpiry.Subtract(new TimeSpan(0, 1, 0)))
                    {
                        try
                        {
                            // The semaphore is already held, so true stops RefreshAsync from
                            // waiting on it again; SemaphoreSlim is not reentrant, and waiting
                            // twice would deadlock.
                            await RefreshAsync(true, cancellationToken).ConfigureAwait(false);
                        }
                        catch (Exception ex)
                        {
                            throw new UnityAPISDKRefreshFailedException(STRING_COULD_NOT_REFRESH_ACCESS_TOKEN, ex);
                        }
                    }

                    return _sdkCredentials.AccessToken;
                }
            }
            catch (Exception ex)
            {
                UnityAPISDKEventSource.Log.UnityManagedAuthClient_GetAccessTokenError(ex.ToString());
                throw;
            }
            finally
            {
                _requestSemaphore.Release();
            }
        }

        internal string ApiServerBaseUri { get { return _sdkCredentials.ApiServerBaseUri.ToString(); } }

        internal string UserAgentString { get { return _lazyUserAgentString.Value; } }

        protected virtual void Dispose(bool disposing)
        {
            // Disposing more than once does nothing after the first call.
            if (!_disposedValue)
            {
                if (!_disconnected)
                {
                    // Disconnect the client to return it to a consistent state
                    Disconnect();
                }

                if (disposing)
                {
                    // Later calls that use the semaphore will throw ObjectDisposedException.
                    _requestSemaphore.Dispose();
                }

                _disposedValue = true;
            }
        }

        // Since UnityAPISDKClient shouldn't have a managed finalizer, implement IDisposable.Dispose directly
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

            // Note to subclasses: If you add an override for the "Dispose(bool)" method, add a call to "GC.SuppressFinalize(this);" 
        }

        // Return appropriately formatted software information string for the current program & system
        // Note: May be expensive, cache output if needed multiple times
        internal static string GetUserAgentString(string userAgentInformation)
        {
            // Get assembly information
            var assembly = typeof(UnityAPIHttpClient).GetTypeInfo().Assembly;
            var assemblyName = assembly.GetName().Name;
            // Throws if the assembly lacks AssemblyFileVersionAttribute or
            // TargetFrameworkAttribute, because First needs at least one.
            var assemblyVersion = assembly.GetCustomAttributes<AssemblyFileVersionAttribute>().First().Version;
            var frameworkName = assembly.GetCustomAttributes<TargetFrameworkAttribute>().First().FrameworkName;
            // Turns a framework name such as ".NETFramework,Version=v4.5" into
            // ".NETFramework/v4.5".
            frameworkName = frameworkName
                .Replace(",", "/")
                .Replace("Version=", "")
                .Replace("=", "");

            return userAgentInformation + " " + assemblyName + "/" + assemblyVersion + " " + frameworkName;
        }

        private IUnityAPIHttpClient InitializeAuthHttpClient() => 
            new UnityAPIHttpClient(_sdkCredentials.AuthServerBaseUri, UserAgentString);

        private IUnityAPIHttpClient InitializeAPIHttpClient() => 
            new UnityAPIHttpClient(_sdkCredentials.ApiServerBaseUri, UserAgentString);

        // Refresh the access token and reset expiration date.
        // If successful, the updated access token and expiration time are stored in the credentials.
        // Doesn't require an existing access token or expiration to be set.
        // If isSemaphoreLocked is true, ignores acquiring the semaphore.
        private async Task RefreshAsync(bool isSemaphoreLocked, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (!isSemaphoreLocked)
            {
                await _requestSemaphore.WaitAsync(cancellationToken).ConfigureAwait(false);
            }

            // Set before the try block, so the error log can include the redacted refresh token
            // when an exception is thrown.
            string refreshToken = "";
            try
            {
                string clientSecret = _sdkCredentials.ClientSecret;
                refreshToken = _sdkCredentials.RefreshToken;

                if (_disconnected)
                {
                    throw new UnityAPISDKDisconnectedException();
                }

                UnityAPISDKEventSource.Log.UnityAuthClient_RefreshTokenRequestStarted(RedactToken(refreshToken), _sdkCredentials.ClientId);

                // Request a new access token using refresh token and save result
                var httpRequest = new RefreshTokenRequest()
                {
                    client_id = _sdkCredentials.ClientId,
                    client_secret = clientSecret,
                    grant_type = "refresh_token",
                    refresh_token = refreshToken,
                    scope = _sdkCredentials.Scopes?.ToArray(),
                };
                // Validates the request before any network call, so an invalid model throws
                // without an HTTP request.
                httpRequest.ValidateModel();

                // The token request is retried on server errors like API calls, and the backoff
                // runs while the semaphore is held, so other token requests wait for it.
                var response = await ExecuteWithRetries(async c =>
                    {
                        return await AuthHttpClient.PostAsync<RefreshTokenRequest, RefreshTokenResponse>("token", httpRequest, null, true, c).ConfigureAwait(false);
                    },
                    _sdkCredentials.NumErrorRetries,
                    cancellationToken).ConfigureAwait(false);

                UnityAPISDKEventSource.Log.UnityAuthClient_RefreshTokenRequestCompleted(RedactToken(refreshToken), _sdkCredentials.ClientId, RedactToken(response.access_token), RedactToken(response.refresh_token));

                // Update the credentials with the new token and time information
                _sdkCredentials.UpdateTokenData(response);
            }
            catch (Exception ex)
            {
                UnityAPISDKEventSource.Log.UnityAuthClient_RefreshTokenRequestError(RedactToken(refreshToken), _sdkCredentials.ClientId, ex.ToString());
                throw;
            }
            finally
            {
                // Release only what this call acquired; the caller releases its own hold.
                if (!isSemaphoreLocked)
                {
                    _requestSemaphore.Release();
                }
            }
        }
    }
}
