namespace Belnetia.UnityAPI.SDK.Client.ConsoleAccess.Models
{
    /// <summary>
    /// RequestAddAdmin Response
    /// </summary>
    public class RequestAddAdminResponse : UnityAPIResponse
    {
    }
}
