namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// MappingId is set only when the response is filled in, so callers read it and never assign
    /// it.
    /// </summary>
    public class CreateSiteDnspPolicyMappingResponse : UnityAPIResponse
    {
        public string MappingId
        {
            get;
            private set;
        }
    }
}
