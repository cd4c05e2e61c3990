/*
 * Internal request that renews an access token from a refresh token instead of a username and
 * password.
 */
namespace Belnetia.UnityAPI.SDK.Client.Model
{
    internal class RefreshTokenRequest : UnityAPIRequest
    {
        public string client_id { get; set; }
        public string client_secret { get; set; }
        public string grant_type { get; set; }
        public string refresh_token { get; set; }
        public string[] scope { get; set; }
    }
}
