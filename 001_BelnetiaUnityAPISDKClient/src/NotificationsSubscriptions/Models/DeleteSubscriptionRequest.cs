using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Request arguments for <see cref="INotificationsSubscriptionsClient.DeleteSubscriptionAsync"/>.
    /// <para>Required scope(s): notifications.delete</para>
    /// </summary>
    public class DeleteSubscriptionRequest : UnityAPIRequest
    {
        /// <summary>
        /// The subscription id.
        /// </summary>
        [Required]
        public string SubscriptionId { get; set; }
    }
}
