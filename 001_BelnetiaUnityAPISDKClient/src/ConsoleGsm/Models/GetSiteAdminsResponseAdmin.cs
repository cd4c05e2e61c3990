namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// One administrator of a site in a list reply; it has the same shape as the single-admin type.
    /// </summary>
    public class GetSiteAdminsResponseAdmin
    {
        public string UserId
        {
            get;
            private set;
        }

        /// <summary>
        /// Plain int, so a value that is missing reads as zero.
        /// </summary>
        public int AccessLevel
        {
            get;
            private set;
        }
    }
}
