/*
 * Checks SDK rules without any server. It covers which user agents and retry counts
 * CreateFromCredentials accepts, and how the request URI builder encodes or drops query
 * parameters. It also covers how the error exception reads several error body shapes, and that
 * model validation refuses an empty required key.
 */
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Xunit;

namespace Program.Tests.SDKUnit
{
    public class SdkRulesTests
    {
        /// <summary>
        /// Builds credentials from already issued tokens with an expiry an hour ahead and no
        /// scopes; only the user agent and retry count vary.
        /// </summary>
        private static UnityAPISDKCredentials Credentials(string userAgent, int retries) =>
            UnityAPISDKCredentials.CreateFromCredentials("http://127.0.0.1:1/AUTH/", "http://127.0.0.1:1/SERVICE/",
                "client", "secret", "token", DateTime.UtcNow.AddHours(1), "refresh", new string[0], userAgent, retries);

        /// <summary>
        /// Two product tokens with 10 retries pass, and a single token with 11 retries fails. An
        /// empty agent, a parenthesis in the name, one name given twice differing only in case, and
        /// the SDK's own product name also fail.
        /// </summary>
        [Theory]
        [InlineData("Reporter/1.0.0 Platform/2.1", 10, true)]
        [InlineData("Reporter/1.0.0", 11, false)]
        [InlineData("", 3, false)]
        [InlineData("Bad(App)/1.0", 3, false)]
        [InlineData("App/1.0 app/2.0", 3, false)]
        [InlineData("Belnetia.UnityAPI.SDK/1.0", 3, false)]
        public void CreateFromCredentials_AppliesUserAgentAndRetryRules(string userAgent, int retries, bool valid)
        {
            if (valid)
            {
                var credentials = Credentials(userAgent, retries);
                // Accepted values are kept exactly as given.
                Assert.Equal(retries, credentials.NumErrorRetries);
                Assert.Equal(userAgent, credentials.UserAgentInformation);
            }
            else
            {
                // Rejection comes as the SDK's error exception, not as an argument exception.
                Assert.Throws<UnityAPIErrorException>(() => Credentials(userAgent, retries));
            }
        }

        [Fact]
        public void RequestUri_KeepsPath_EncodesValues_DropsNulls()
        {
            var uri = new UnityAPIRequestUri(relativePath: "api/x/K1/sites");
            // Encoded: the plus becomes %2B, the space a plus and the ampersand %26.
            uri.AddParameterUrlEncoded("name", "a+b c&d");
            // A null value adds no parameter at all.
            uri.AddParameterUrlEncoded("skip", null);
            uri.AddParameterUrlEncoded("startDate", new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc));
            // AddParameter writes the value as given, so this plus stays unescaped.
            uri.AddParameter("raw", "x+y");

            Assert.Equal("api/x/K1/sites?name=a%2Bb+c%26d&startDate=2026-01-02T03%3A04%3A05.0000000Z&raw=x+y", ((Uri)uri).ToString());
            // A name that is already present is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => uri.AddParameter("raw", "again"));
        }

        [Fact]
        public void ErrorException_ReadsGeneralBody()
        {
            // Lower-case keys are read too; AdditionalInformation is null when the body has none.
            var ex = new UnityAPIErrorException("m", 400, "{\"statusCode\":400,\"requestId\":\"r1\",\"error\":\"invalid_grant\",\"error_description\":\"wrong password\"}");

            Assert.Equal(400, ex.StatusCode);
            Assert.Equal("invalid_grant", ex.ErrorResponse.Error);
            Assert.Equal("wrong password", ex.ErrorResponse.Error_Description);
            Assert.Equal("r1", ex.ErrorResponse.RequestId);
            Assert.Null(ex.ErrorResponse.AdditionalInformation);
        }

        [Fact]
        public void ErrorException_ReadsModelStateBody()
        {
            var ex = new UnityAPIErrorException("m", 400, "{\"Error\":\"InternalError\",\"AdditionalInformation\":{\"ModelState\":[{\"Field\":\"SiteName\",\"Errors\":[\"required\"]}]}}");

            Assert.Equal("InternalError", ex.ErrorResponse.Error);
            // The ModelState entry is read into typed field-error objects, not left as raw JSON.
            var fieldErrors = Assert.IsAssignableFrom<IEnumerable<UnityAPIErrorAdditionInformationFieldErrors>>(ex.ErrorResponse.AdditionalInformation["ModelState"]);
            var fieldError = Assert.Single(fieldErrors);
            Assert.Equal("SiteName", fieldError.Field);
            Assert.Equal(new[] { "required" }, fieldError.Errors);
        }

        [Fact]
        public void ErrorException_ReadsCodeAndErrorsBody()
        {
            var ex = new UnityAPIErrorException("m", 409, "{\"Error\":\"Conflict\",\"AdditionalInformation\":{\"Code\":17,\"Errors\":[{\"Field\":\"Keycode\",\"Message\":\"taken\"}]}}");

            // Code is read as a boxed int, which is why it equals the int 17.
            Assert.Equal(17, ex.ErrorResponse.AdditionalInformation["Code"]);
            var message = Assert.Single(Assert.IsAssignableFrom<IEnumerable<UnityAPIErrorAdditionInformationFieldMessage>>(ex.ErrorResponse.AdditionalInformation["Errors"]));
            Assert.Equal("taken", message.Message);
        }

        [Fact]
        public void ErrorException_ThrowsOnBodyItCannotRead()
        {
            // A body that is not JSON makes the constructor throw a new exception of the same
            // type. That exception keeps the status code and the raw text but has no parsed
            // response.
            var ex = Assert.Throws<UnityAPIErrorException>(() => new UnityAPIErrorException("m", 502, "<html>Bad gateway</html>"));

            Assert.StartsWith("Unable to deserialize error response", ex.Message);
            Assert.Equal(502, ex.StatusCode);
            Assert.Equal("<html>Bad gateway</html>", ex.ResponseString);
            Assert.Null(ex.ErrorResponse);
        }

        [Fact]
        public void ValidateModel_RefusesEmptyRequiredKey()
        {
            // A request with both keys set passes without throwing.
            new GetSiteRequest { GsmKey = "K", SiteId = "S" }.ValidateModel();

            // An empty string counts as missing for a required key, and the message names the
            // field.
            var ex = Assert.Throws<ValidationException>(() => new GetSiteRequest { GsmKey = "K", SiteId = "" }.ValidateModel());
            Assert.Contains("SiteId", ex.Message);
        }
    }
}
