using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Request arguments for <see cref="INotificationsSubscriptionsClient.CreateSubscriptionAsync"/>.
    /// <para>Required scope(s): notifications.write</para>
    /// </summary>
    public class CreateSubscriptionRequest : UnityAPIRequest
    {
        /// <summary>
        /// The type of delivery mechanism to deliver matching notifications.
        /// <list type="table">
        /// <listheader>
        /// <description>Values</description>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <description>"Webhook"</description>
        /// <description><inheritdoc cref="CreateSubscriptionRequest" path="/param[@name='Webhook']"/></description>
        /// </item>
        /// </list>
        /// </summary>
        [Required]
        public string DeliveryType { get; set; }
        /// <summary>
        /// <para>The domain for this subscription. This determines what resources this subscription is targeting.</para>
        /// <para>For the current version of the API, the only supported domain type is GSM.</para>
        /// </summary>
        [Required]
        public CreateSubscriptionRequestDomain Domain { get; set; }
        /// <summary>
        /// One or more events that match this subscription.
        /// </summary>
        [Required]
        public IEnumerable<string> EventTypes { get; set; }
        /// <summary>
        /// Configuration for a webhook to deliver matching notifications to.
        /// </summary>
        public CreateSubscriptionRequestWebhook Webhook { get; set; }
    }

    /// <summary>
    /// <para>The domain for this subscription. This determines what resources this subscription is targeting.</para>
    /// <para>For the current version of the API, the only supported domain type is GSM.</para>
    /// </summary>
    public class CreateSubscriptionRequestDomain
    {
        /// <summary>
        /// The type of this domain (only "GSM" supported).
        /// </summary>
        [Required]
        public string Type { get; set; }
        /// <summary>
        /// The value(s) for this domain (in the case of GSM, an array of gsmKeys).
        /// </summary>
        [Required]
        public IEnumerable<CreateSubscriptionRequestDomainValue> Values { get; set; }
    }

    /// <summary>
    /// One name and value pair forms a single gsmKey entry in
    /// CreateSubscriptionRequestDomain.Values. Both halves are [Required], so an entry with either
    /// part missing is rejected.
    /// </summary>
    public class CreateSubscriptionRequestDomainValue
    {
        /// <summary>
        /// The name part of a gsmKey pair.
        /// </summary>
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// The value part of a gsmKey pair.
        /// </summary>
        [Required]
        public string Value { get; set; }
    }

    /// <summary>
    /// Configuration for a webhook to deliver matching notifications to.
    /// </summary>
    public class CreateSubscriptionRequestWebhook
    {
        /// <summary>
        /// This value, if present, will be included in the x-wr-api-notification-callout-context header when delivering a
        /// callout notification.
        /// </summary>
        public string DeliveryContext { get; set; }
        /// <summary>
        /// Sets the delivery rate in seconds up to one callout per second or as many seconds as you need (e.g. 300 = one
        /// callout per five minutes). Lower limit set to one but that will likely still cause “too many requests” errors
        /// if delivery queue is full.
        /// </summary>
        public int? DeliveryRateInSeconds { get; set; }
        /// <summary>
        /// The URL the service should send your notification callouts as POST payloads.
        /// </summary>
        [Required]
        public Uri DeliveryUrl { get; set; }
    }
}
