/*
 * Checks the update lookup against version data stored on a TestServer. With the configured
 * keycode, a newer online version yields that version and its URL; an older version or a different
 * keycode yields null. The settings point both the auth and the version base URIs at the server,
 * the version URI without its trailing slash.
 */
using GarsaTec;
using Program.Tests.UnityAPIServer;
using Xunit;

namespace Program.Tests.App002
{
    [Collection("UnityAPIEnvironment")]
    public class UpdateCheckTests
    {
        [Theory]
        [InlineData("99.1.0.0", TestServer.SkyKeycode, "99.1.0.0")]
        [InlineData("0.9.0.0", TestServer.SkyKeycode, null)]
        [InlineData("99.1.0.0", "OTHER-KEYCODE", null)]
        public async Task TheVersionServiceTellsOfANewerVersion(string onlineVersion, string keycode, string expectedVersion)
        {
            using var sandbox = new AppSandbox();
            using var server = new TestServer();
            server.Store("SKYVERSION/UniversalReporter.json", "{\"product\":\"UniversalReporter\",\"version\":\"" + onlineVersion + "\",\"master\":{\"url\":\"http://127.0.0.1/update\"}}");
            AppSandbox.Settings(settings =>
            {
                settings.Overall.SkyAuthBaseUri = server.SkyAuthBaseUri;
                settings.Overall.SkyVersionBaseUri = server.SkyVersionBaseUri.TrimEnd('/');
                settings.Account.GSMKeycode = keycode;
            });

            var result = await GlobalHelpers.DetermineAppUptodateStatus();

            Assert.Equal(expectedVersion, result?.Version);
            // The result is null in both rejected cases, so both fields are read through ?. and
            // compared with null.
            Assert.Equal(expectedVersion == null ? null : "http://127.0.0.1/update", result?.Url);
        }
    }
}
