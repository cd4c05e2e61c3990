/*
 * Has no fields; only inherited members such as response metadata apply.
 */
namespace Belnetia.UnityAPI.SDK.Client.HealthCheck.Models
{
    public class PingResponse : UnityAPIResponse
    {
    }
}
