/*
 * Adds no fields, so callers read only the inherited UnityAPIResponse members.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    public class EditSiteDnspPolicyMappingResponse : UnityAPIResponse
    {
    }
}
