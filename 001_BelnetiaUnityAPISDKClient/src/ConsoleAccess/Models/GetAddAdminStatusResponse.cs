using System;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleAccess.Models
{
    /// <summary>
    /// GetAddAdminStatus Response
    /// </summary>
    public class GetAddAdminStatusResponse : UnityAPIResponse
    {
        /// <summary>
        /// The current request status
        /// </summary>
        public string Status { get; private set; }

        /// <summary>
        /// The date the request was initiated
        /// </summary>
        public DateTime InitiatedDate { get; private set; }

        /// <summary>
        /// The date the request's Status will be Expired, if not accepted prior to this date
        /// </summary>
        public DateTime StatusChangeDate { get; private set; }
    }
}
