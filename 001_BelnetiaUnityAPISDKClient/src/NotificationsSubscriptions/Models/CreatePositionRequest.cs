using System;
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Request arguments for <see cref="INotificationsSubscriptionsClient.CreatePositionAsync"/>.
    /// <para>Required scope(s): notifications.write</para>
    /// </summary>
    public class CreatePositionRequest : UnityAPIRequest
    {
        /// <summary>
        /// The subscription id.
        /// </summary>
        [Required]
        public string SubscriptionId { get; set; }
        /// <summary>
        /// Accepted values: "Now", "Oldest", "StartAtDate"
        ///<list type="table">
        /// <listheader>
        /// <description>Values</description>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <description>"Now"</description>
        /// <description>Position is defined as the current time.</description>
        /// </item>
        /// <item>
        /// <description>"Oldest"</description>
        /// <description>Position is defined as the oldest notification tracked by the Unity API.</description>
        /// </item>
        /// <item>
        /// <description>"StartAtDate"</description>
        /// <description>Position is defined as the time specified in the StartDate element.</description>
        /// </item>
        /// </list>
        /// </summary>
        [Required]
        public string PositionType { get; set; }
        /// <summary>
        /// Defines where in the notification stream to begin when positionType is StartAtDate.
        /// </summary>
        public DateTime? StartDate { get; set; }
    }
}
