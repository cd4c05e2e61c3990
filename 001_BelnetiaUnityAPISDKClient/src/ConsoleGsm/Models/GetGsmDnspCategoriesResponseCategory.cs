namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    /// <summary>
    /// One category; its Id is the CategoryId that traffic records and reports carry, and the
    /// value listed in a policy's BlockedCategories.
    /// </summary>
    public class GetGsmDnspCategoriesResponseCategory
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
