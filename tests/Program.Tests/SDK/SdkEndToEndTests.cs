/*
 * Drives a signed-in SDK client against TestServer, with one server per test. The tests cover
 * token refresh near expiry, an expired token with auto refresh off, error answers turned into
 * exceptions, retries of server errors, and calls after Disconnect. Each test stores any answer
 * file it needs, signs in through Connect and checks the typed result. Where it matters, a test
 * also checks the request log the server keeps. The sign-in requests do not appear in that log, as
 * the request counts below show.
 */
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Program.Tests.UnityAPIServer;
using Xunit;

namespace Program.Tests.SDK
{
    /// <summary>
    /// The SDK's sign-in, token handling, errors and retries, end to end against the stand-in server.
    /// </summary>
    public class SdkEndToEndTests
    {
        /// <summary>
        /// Answer file for a GET of api/console/gsm/GSM1/sites, named by the request path plus
        /// ".json".
        /// </summary>
        private const string SitesFile = "api/console/gsm/GSM1/sites.json";
        private const string SitesJson = "{\"TotalCount\":1,\"Sites\":[{\"SiteName\":\"Alpha\",\"AccountKeyCode\":\"KC-1\"}]}";

        private static Task<GetSitesResponse> GetSites(IUnityAPISDKClient client) =>
            client.GetConsoleGsmClient().GetSitesAsync(new GetSitesRequest { GsmKey = "GSM1" });

        /// <summary>
        /// A one-hour token is used as issued; a 30-second token is already inside the last minute
        /// before expiry, so the client renews it before each call, the second one included.
        /// </summary>
        [Theory]
        [InlineData(3600, false)]
        [InlineData(30, true)]
        public async Task SignIn_ThenCalls_RefreshingTheTokenWithinAMinuteOfExpiry(int lifetime, bool refreshed)
        {
            using var server = new TestServer(lifetime);
            server.Store(SitesFile, SitesJson);
            using var client = await server.Connect();
            var before = client.GetSDKCredentials();
            // The issued expiry follows the server's token lifetime, with ten seconds of slack for
            // the sign-in round trip.
            Assert.True(before.AccessTokenExpiry > DateTime.UtcNow.AddSeconds(lifetime - 10));

            var sites = await GetSites(client);
            var after = client.GetSDKCredentials();
            // With a refresh, the server's one-use refresh token was replaced, so a second refresh works too.
            var again = await GetSites(client);

            Assert.Equal("KC-1", Assert.Single(again.Sites).AccountKeyCode);
            Assert.Equal(1, sites.TotalCount);
            Assert.Equal(refreshed, before.AccessToken != after.AccessToken);
            Assert.Equal(refreshed, before.RefreshToken != after.RefreshToken);
            // Compares the token after the first call with the current one, so with a 30-second
            // lifetime a second refresh must also have happened.
            Assert.Equal(refreshed, after.AccessToken != client.GetSDKCredentials().AccessToken);
        }

        [Fact]
        public async Task ExpiredToken_WithoutAutoRefresh_ThrowsTokenExpired()
        {
            // A zero lifetime yields a token that is expired as soon as it is issued; with auto
            // refresh off the client throws instead of renewing it.
            using var server = new TestServer(tokenLifetimeSeconds: 0);
            server.Store(SitesFile, SitesJson);
            using var client = await server.Connect(autoRefresh: false);

            await Assert.ThrowsAsync<UnityAPISDKTokenExpiredException>(() => GetSites(client));
        }

        [Fact]
        public async Task WrongPassword_UnknownToken_SurfaceAsErrorExceptions()
        {
            using var server = new TestServer();

            var wrongPassword = await Assert.ThrowsAsync<UnityAPIErrorException>(() =>
                UnityAPISDKCredentials.CreateFromPasswordAuthenticationAsync(server.AuthBaseUri, server.ApiBaseUri,
                    TestServer.ClientId, TestServer.ClientSecret, TestServer.UserName, "wrong", new[] { "*" }, "ProgramTests/1.0"));
            Assert.Equal(400, wrongPassword.StatusCode);
            Assert.Equal("invalid_grant", wrongPassword.ErrorResponse.Error);
            Assert.Contains("password", wrongPassword.ErrorResponse.Error_Description);
            // The 400 from sign-in is reported with no retry.
            Assert.Equal(0, wrongPassword.NumRetries);

            // Tokens the server never issued, with an expiry an hour ahead so nothing prompts a
            // refresh; the server answers the call with 401.
            var unknownToken = UnityAPISDKCredentials.CreateFromCredentials(server.AuthBaseUri, server.ApiBaseUri, TestServer.ClientId,
                TestServer.ClientSecret, "not-issued", DateTime.UtcNow.AddHours(1), "not-issued", new[] { "*" }, "ProgramTests/1.0");
            using (var client = new UnityAPISDKClient(unknownToken))
            {
                var unauthorized = await Assert.ThrowsAsync<UnityAPIErrorException>(() => GetSites(client));
                Assert.Equal(401, unauthorized.StatusCode);
                Assert.Equal("invalid_token", unauthorized.ErrorResponse.Error);
            }
        }

        [Fact]
        public async Task ServerError_IsRetried_UntilAnswered_OrRetriesRunOut()
        {
            using var server = new TestServer();
            // The statuses are used one per request: the first sites request gets 503, the retry
            // gets 200 with the stored answer.
            server.Store(SitesFile, SitesJson, "503,200");
            // A single 500 status, which both version attempts receive along with this error body.
            server.Store("api/health/version.json", "{\"error\":\"server_error\",\"error_description\":\"down\"}", "500");
            // One retry allowed, so each call makes at most two attempts.
            using var client = await server.Connect(numErrorRetries: 1);

            var sites = await GetSites(client);
            var failed = await Assert.ThrowsAsync<UnityAPIErrorException>(() => client.GetHealthCheckClient().GetVersionAsync());

            Assert.Equal(1, sites.ResponseMetadata.NumRetries);
            // One timing entry per attempt: the 503 and the 200.
            Assert.Equal(2, sites.ResponseMetadata.Timings.Count());
            Assert.Equal("Alpha", sites.Sites.Single().SiteName);
            Assert.Equal(500, failed.StatusCode);
            Assert.Equal(1, failed.NumRetries);
            Assert.Equal("down", failed.ErrorResponse.Error_Description);
            // Two attempts for sites plus two for the version; the sign-in requests are not in
            // this count.
            Assert.Equal(4, server.Requests().Count);
        }

        [Fact]
        public async Task Disconnect_RefusesFurtherCalls()
        {
            using var server = new TestServer();
            server.Store(SitesFile, SitesJson);
            using var client = await server.Connect();

            client.Disconnect();

            await Assert.ThrowsAsync<UnityAPISDKDisconnectedException>(() => GetSites(client));
            await Assert.ThrowsAsync<UnityAPISDKDisconnectedException>(() => client.RefreshAccessTokenAsync());
            // Neither call reached the server.
            Assert.Empty(server.Requests());
        }
    }
}
