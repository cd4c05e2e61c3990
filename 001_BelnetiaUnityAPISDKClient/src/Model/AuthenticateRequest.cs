/*
 * Internal login request model whose snake_case properties follow OAuth 2.0 password-grant field
 * names.
 */
namespace Belnetia.UnityAPI.SDK.Client.Model
{
    internal class AuthenticateRequest : UnityAPIRequest
    {
        public string client_id { get; set; }
        public string client_secret { get; set; }
        public string grant_type { get; set; }
        public string password { get; set; }
        /// <summary>
        /// Scopes are held as an array, one entry per scope.
        /// </summary>
        public string[] scope { get; set; }
        public string username { get; set; }
    }
}
