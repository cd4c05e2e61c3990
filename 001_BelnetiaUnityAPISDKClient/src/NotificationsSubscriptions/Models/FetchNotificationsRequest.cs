using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Request arguments for <see cref="INotificationsSubscriptionsClient.FetchNotificationsAsync"/>.
    /// <para>Required scope(s): notifications.read</para>
    /// </summary>
    public class FetchNotificationsRequest : UnityAPIRequest
    {
        /// <summary>
        /// The subscription id.
        /// </summary>
        [Required]
        public string SubscriptionId { get; set; }
        /// <summary>
        /// Position is a string that represents a point in time. A position can be a special value like "Earliest", or
        /// can be the value from the 'nextPosition' element of the a FetchNotificationResponse, or can be generated
        /// through the CreatePosition API.
        /// <list type="table">
        /// <listheader>
        /// <description>Values</description>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <description>"Earliest"</description>
        /// <description>Notifications are fetched starting from the oldest notification still in the Unity API backlog.</description>
        /// </item>
        /// <item>
        /// <description>{nextPosition}</description>
        /// <description>For Pull subscriptions, the nextPosition element of the response contains a special string that defines "the next notification not yet fetched."</description>
        /// </item>
        /// <item>
        /// <description>{customPosition}</description>
        /// <description>The caller can create an arbitrary position by calling CreatePosition.</description>
        /// </item>
        /// </list>
        /// </summary>
        [Required]
        public string Position { get; set; }
    }
}
