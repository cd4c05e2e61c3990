using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.HttpClient;
using Belnetia.UnityAPI.SDK.Client.Model;
using Belnetia.UnityAPI.SDK.Logging;

namespace Belnetia.UnityAPI.SDK.Client
{
    // Class to hold credentials for the Unity SDK
    // Instances cannot be modified after they're created, as their data may be copied internaly.
    // Attempting to modify any value will have no effect.
    //
    // Copies of credentials can be made via `UnityAPISDKCredentials.CreateFromCredentials(...)`
    // to create a new instance with updated values.
    public class UnityAPISDKCredentials
    {
        private const int DEFAULT_ERROR_RETRIES = 5;
        private const int MAX_ERROR_RETRIES = 10;

        private string _clientId;
        private string _clientSecret;
        private string _accessToken;
        private DateTime _accessTokenExpiry;
        private string _refreshToken;
        private string[] _scopes;
        private Uri _authServerBaseUri;
        private Uri _apiServerBaseUri;
        private string _userAgentInformation;
        private int _numErrorRetries = DEFAULT_ERROR_RETRIES;

        private UnityAPISDKCredentials() { }

        public string ClientId { get { return _clientId; } }
        public string ClientSecret { get { return _clientSecret; } }
        public string AccessToken { get { return _accessToken; } }
        public DateTime AccessTokenExpiry { get { return _accessTokenExpiry; } }
        public string RefreshToken { get { return _refreshToken; } }
        public IEnumerable<string> Scopes { get { return _scopes; } }
        public Uri AuthServerBaseUri { get { return _authServerBaseUri; } }
        public Uri ApiServerBaseUri { get { return _apiServerBaseUri; } }
        public string UserAgentInformation { get { return _userAgentInformation; } }
        public int NumErrorRetries { get { return _numErrorRetries; } }

        // New credentials instance using a password grant to authenticate with the auth server and fetch a new access token.
        // This is normally used during initial authentication for users that have provided their login credentials.
        public static async Task<UnityAPISDKCredentials> CreateFromPasswordAuthenticationAsync(
            string authServerBaseUri,
            string apiServerBaseUri,
            string clientId,
            string clientSecret,
            string username,
            string password,
            string[] scopes,
            string userAgentInformation,
            int numErrorRetries = DEFAULT_ERROR_RETRIES,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // Converts the strings with new Uri, which throws on null or malformed input before
            // any request is sent.
            return await CreateFromPasswordAuthenticationAsync(
                new Uri(authServerBaseUri),
                new Uri(apiServerBaseUri),
                clientId,
                clientSecret,
                username,
                password,
                scopes,
                userAgentInformation,
                numErrorRetries,
                cancellationToken).ConfigureAwait(false);
        }

        // New credentials instance using a password grant to authenticate with the auth server and fetch a new access token.
        // This is normally used during initial authentication for users that have provided their login credentials.
        public static async Task<UnityAPISDKCredentials> CreateFromPasswordAuthenticationAsync(
            Uri authServerBaseUri,
            Uri apiServerBaseUri,
            string clientId,
            string clientSecret,
            string username,
            string password,
            string[] scopes,
            string userAgentInformation,
            int numErrorRetries = DEFAULT_ERROR_RETRIES,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (null == authServerBaseUri)
                throw new ArgumentNullException("authServerBaseUri");
            if (null == apiServerBaseUri)
                throw new ArgumentNullException("apiServerBaseUri");

            AuthenticateResponse response = null;
            // Checked before any request, so a bad value throws without contacting the auth
            // server.
            numErrorRetries = ValidateErrorRetriesValue(numErrorRetries);

            try
            {
                UnityAPISDKEventSource.Log.UnityAuthClient_AuthenticateRequestStarted(username, clientId);

                var httpRequest = new AuthenticateRequest()
                {
                    username = username,
                    password = password,
                    grant_type = "password",
                    client_id = clientId,
                    client_secret = clientSecret,
                    scope = scopes,
                };
                httpRequest.ValidateModel();

                // Setup a temporary HTTP client for the unauthenticated operations
                var httpClient = new UnityAPIHttpClient(authServerBaseUri, UnityAPISDKClient.GetUserAgentString(ValidateAgentInformationString(userAgentInformation)));
                response = await UnityAPISDKClient.ExecuteWithRetries(async c =>
                    {
                        return await httpClient.PostAsync<AuthenticateRequest, AuthenticateResponse>("token", httpRequest, null, true, c).ConfigureAwait(false);
                    },
                    numErrorRetries,
                    cancellationToken).ConfigureAwait(false);

                UnityAPISDKEventSource.Log.UnityAuthClient_AuthenticateRequestCompleted(username, clientId, UnityAPISDKClient.RedactToken(response.access_token), UnityAPISDKClient.RedactToken(response.refresh_token));
            }
            catch (Exception ex)
            {
                UnityAPISDKEventSource.Log.UnityAuthClient_AuthenticateRequestError(username, clientId, ex.ToString());
                throw;
            }

            // This (new) instance of credentials is populated with the newly issued access token, refresh token etc
            return CreateFromCredentials(
                authServerBaseUri,
                apiServerBaseUri,
                clientId, 
                clientSecret,
                response.access_token,
                GetExpiryTimestamp(response.expires_in),
                response.refresh_token,
                scopes,
                userAgentInformation,
                numErrorRetries);
        }

        // Create an instance of credentials using an existing access token, client id, and client secret.
        public static UnityAPISDKCredentials CreateFromCredentials(
            string authServerBaseUri,
            string apiServerBaseUri,
            string clientId,
            string clientSecret,
            string accessToken,
            DateTime accessTokenExpiry,
            string refreshToken,
            string[] scopes,
            string userAgentInformation,
            int numErrorRetries = DEFAULT_ERROR_RETRIES)
        {
            return CreateFromCredentials(
                new Uri(authServerBaseUri),
                new Uri(apiServerBaseUri),
                clientId,
                clientSecret,
                accessToken,
                accessTokenExpiry,
                refreshToken,
                scopes,
                userAgentInformation,
                numErrorRetries);
        }

        // Create an instance of credentials using an existing access token, client id, and client secret.
        public static UnityAPISDKCredentials CreateFromCredentials(
            Uri authServerBaseUri,
            Uri apiServerBaseUri,
            string clientId,
            string clientSecret,
            string accessToken,
            DateTime accessTokenExpiry,
            string refreshToken,
            string[] scopes,
            string userAgentInformation,
            int numErrorRetries = DEFAULT_ERROR_RETRIES)
        {
            if (null == authServerBaseUri)
                throw new ArgumentNullException("authServerBaseUri");
            if (null == apiServerBaseUri)
                throw new ArgumentNullException("apiServerBaseUri");

            // The scopes array is stored as given, so the caller still shares it.
            return new UnityAPISDKCredentials()
            {
                _clientId = clientId,
                _clientSecret = clientSecret,
                _accessToken = accessToken,
                _accessTokenExpiry = accessTokenExpiry,
                _refreshToken = refreshToken,
                _scopes = scopes,
                _authServerBaseUri = authServerBaseUri,
                _apiServerBaseUri = apiServerBaseUri,
                _userAgentInformation = ValidateAgentInformationString(userAgentInformation),
                _numErrorRetries = ValidateErrorRetriesValue(numErrorRetries),
            };
        }

        // Update token data fields on credentials using the refresh token response.
        internal void UpdateTokenData(RefreshTokenResponse tokenData)
        {
            _accessToken = tokenData.access_token;
            // expires_in is in seconds from now; a value of 3600 at 10:00 UTC gives an expiry of
            // 11:00 UTC.
            _accessTokenExpiry = GetExpiryTimestamp(tokenData.expires_in);
            // Replaces the stored refresh token with the one in the response.
            _refreshToken = tokenData.refresh_token;
        }

        private static DateTime GetExpiryTimestamp(int expiresIn)
        {
            return DateTime.UtcNow.AddSeconds(expiresIn);
        }

        private static string ValidateAgentInformationString(string userAgentInformation)
        {
            if (String.IsNullOrEmpty(userAgentInformation))
            {
                throw new UnityAPIErrorException("Invalid userAgentInformation string. Cannot be null or empty.");
            }

            // <product-token>[/<product-version>] *( <product-token>[/<product-version>] )
            // Replications app1/1.0.0 app2/1.0.0 app3/2.3.4 app4/1.0.2a
            var re = new Regex(@"^(?=.{2,200}$)(((([^(),:;<=>?@\\\/{}\[\]]+)\/([^(),:;<=>?@\\\/{}\[\]]+))\s)+)");
            if (!re.IsMatch(userAgentInformation?.Trim() + " ")) // trailing space so the last product token matches
            {
                throw new UnityAPIErrorException("Invalid userAgentInformation string. Check format (e.g. \"MyCustomApplication/1.2.759 ThirdpartyPlatform/1.0.r3\"), length (max 200 characters), and disallowed characters (),:;<=>?@\\/{}[]");
            }

            // Check for disallowed product tokens in application names
            var productTokens = userAgentInformation.Split(' ').Select((x) => x.Split('/')[0]);
            // Applications may not use the SDK's own assembly name, which GetUserAgentString
            // appends itself.
            var unityAPISDKName = typeof(UnityAPISDKCredentials).GetTypeInfo().Assembly.GetName().Name;
            if (productTokens.Contains(unityAPISDKName))
            {
                throw new UnityAPIErrorException("Invalid userAgentInformation string. Custom application name cannot include "
                    + unityAPISDKName + ".");
            }

            // Check for unique product tokens (i.e. `app1/1.0.0 app2/1.0.0 app1/1.0.1`)
            if (productTokens.Distinct(StringComparer.OrdinalIgnoreCase).Count() != productTokens.Count())
            {
                throw new UnityAPIErrorException("Invalid userAgentInformation string. Custom application names must be unique.");
            }

            return userAgentInformation;
        }

        private static int ValidateErrorRetriesValue(int numErrorRetries)
        {
            // Allowed range is 0 to 10; with 0, a request is sent once and never retried.
            if (numErrorRetries < 0 || numErrorRetries > MAX_ERROR_RETRIES)
            {
                throw new UnityAPIErrorException(String.Format("Invalid numErrorRetries value. Cannot be negative or larger than {0}.", MAX_ERROR_RETRIES));
            }

            return numErrorRetries;
        }
    }
}
