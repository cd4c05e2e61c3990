using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Request arguments for <see cref="INotificationsSubscriptionsClient.EditSubscriptionAsync"/>.
    /// <para>Required scope(s): notifications.write</para>
    /// </summary>
    public class EditSubscriptionRequest : UnityAPIRequest
    {
        /// <summary>
        /// The subscription id.
        /// </summary>
        [Required]
        public string SubscriptionId { get; set; }
        /// <summary>
        /// The type of delivery mechanism to deliver matching notifications.
        /// <list type="table">
        /// <listheader>
        /// <description>Values</description>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <description>"Webhook"</description>
        /// <description><inheritdoc cref="EditSubscriptionRequest" path="/param[@name='Webhook']"/></description>
        /// </item>
        /// </list>
        /// </summary>
        public string DeliveryType { get; set; }
        /// <summary>
        /// One or more events that match this subscription.
        /// </summary>
        public IEnumerable<string> EventTypes { get; set; }
        /// <summary>
        /// Configuration for a webhook to deliver matching notifications to.
        /// </summary>
        public EditSubscriptionRequestWebhook Webhook { get; set; }
    }

    /// <summary>
    /// Configuration for a webhook to deliver matching notifications to.
    /// </summary>
    public class EditSubscriptionRequestWebhook
    {
        /// <summary>
        /// This value, if present, will be included in the x-wr-api-notification-callout-context header when delivering a
        /// callout notification.
        /// </summary>
        public string DeliveryContext { get; set; }
        /// <summary>
        /// Sets the delivery rate in seconds up to one callout per second or as many seconds as you need (e.g. 300 = one
        /// callout per five minutes). Lower limit set to one but that will likely still causes "too many requests" errors
        /// if delivery queue is full and you still have more recent events to deliver.
        /// </summary>
        public int? DeliveryRateInSeconds { get; set; }
        /// <summary>
        /// The URL the service should send your notification callouts as POST payloads.
        /// </summary>
        public Uri DeliveryUrl { get; set; }
    }
}
