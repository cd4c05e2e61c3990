/*
 * Internal authentication result with OAuth 2.0 token-response fields, including a refresh token
 * for later renewal.
 */
namespace Belnetia.UnityAPI.SDK.Client.Model
{
    internal class AuthenticateResponse : UnityAPIResponse
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string refresh_token { get; set; }
        public string token_type { get; set; }
    }
}
