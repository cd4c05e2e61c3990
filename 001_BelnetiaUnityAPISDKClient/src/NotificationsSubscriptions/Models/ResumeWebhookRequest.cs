using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Request arguments for <see cref="INotificationsSubscriptionsClient.ResumeWebhookAsync"/>.
    /// <para>Required scope(s): notifications.write</para>
    /// </summary>
    public class ResumeWebhookRequest : UnityAPIRequest
    {
        /// <summary>
        /// The subscription id.
        /// </summary>
        [Required]
        public string SubscriptionId { get; set; }
    }
}
