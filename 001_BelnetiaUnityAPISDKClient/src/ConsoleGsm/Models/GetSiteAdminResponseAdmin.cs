namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// One administrator of a site; same fields as the list-reply admin type, so a change to one
    /// should be made to the other as well.
    /// </summary>
    public class GetSiteAdminResponseAdmin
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
