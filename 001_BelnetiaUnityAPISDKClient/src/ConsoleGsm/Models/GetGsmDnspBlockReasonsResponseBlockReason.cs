namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// One block reason; its Id is the BlockReasonId that blocked-traffic records carry.
    /// </summary>
    public class GetGsmDnspBlockReasonsResponseBlockReason
    {
        public int Id
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }
    }
}
