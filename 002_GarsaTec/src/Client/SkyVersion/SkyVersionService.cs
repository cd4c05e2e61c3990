using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using GarsaTec.Client.SkyVersion.Models;
using Newtonsoft.Json;

namespace GarsaTec.Client.SkyVersion
{
    /// <summary>
    /// Client of the version service: signs in at the auth service with the GSM keycode, then asks
    /// for the newest version of the app (SKY_PRODUCT_NAME).
    /// </summary>
    public class SkyVersionService
    {
        /// <summary>
        /// A newer version of the app and where to get it.
        /// </summary>
        public class UpdateCheckResults
        {
            public UpdateCheckResults(string url, string version)
            {
                Url = url;
                Version = version;
            }

            public string Url { get; private set; }
            public string Version { get; private set; }
        }

        private static readonly HttpClient _httpClient = new HttpClient();

        private readonly string _skyAuthBaseUri;
        private readonly string _skyVersionBaseUri;
        private readonly string _keycode;

        public SkyVersionService(string skyAuthBaseUri, string skyVersionBaseUri, string keycode)
        {
            _skyAuthBaseUri = skyAuthBaseUri;
            _skyVersionBaseUri = skyVersionBaseUri;
            _keycode = keycode;
        }

        /// <summary>
        /// Returns the newer version when the service offers one above currentVersion, null when
        /// it doesn't or when either version can't be read. Failures of the calls throw.
        /// </summary>
        public async Task<UpdateCheckResults> CheckForUpdateAsync(string currentVersion)
        {
            string token = await GetTokenAsync(currentVersion).ConfigureAwait(false);
            SkyVersionClientResponseModel versionResponse = await GetVersionAsync(token).ConfigureAwait(false);

            Version online;
            Version current;
            if (versionResponse == null || !System.Version.TryParse(versionResponse.version, out online) || !System.Version.TryParse(currentVersion, out current))
            {
                return null;
            }

            if (online > current)
            {
                return new UpdateCheckResults(versionResponse.master?.url, versionResponse.version);
            }

            return null;
        }

        protected async Task<string> GetTokenAsync(string currentVersion)
        {
            var request = new SkyAuthClientRequestModel
            {
                CLIENTHOST = Environment.MachineName,
                IDATA = new IData
                {
                    KEYCODE = _keycode,
                    OS = Environment.OSVersion.VersionString,
                    CLIENTVERSION = currentVersion
                }
            };

            using (var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"))
            using (HttpResponseMessage response = await _httpClient.PostAsync(_skyAuthBaseUri, content).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var authResponse = JsonConvert.DeserializeObject<SkyAuthClientResponseModel>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                return authResponse?.IDATA?.TOKEN;
            }
        }

        protected async Task<SkyVersionClientResponseModel> GetVersionAsync(string token)
        {
            // The configured base may come with or without its trailing slash.
            using (var request = new HttpRequestMessage(HttpMethod.Get, _skyVersionBaseUri.TrimEnd('/') + "/" + GlobalConstants.SKY_PRODUCT_NAME))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                using (HttpResponseMessage response = await _httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    return JsonConvert.DeserializeObject<SkyVersionClientResponseModel>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
        }
    }
}
