/*
 * Internal token-refresh result, with the same fields as the authentication response, including a
 * new refresh_token.
 */
namespace Belnetia.UnityAPI.SDK.Client.Model
{
    internal class RefreshTokenResponse : UnityAPIResponse
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string refresh_token { get; set; }
        public string token_type { get; set; }
    }
}
