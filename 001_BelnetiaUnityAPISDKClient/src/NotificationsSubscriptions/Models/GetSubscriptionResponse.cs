using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Response from <see cref="INotificationsSubscriptionsClient.GetSubscriptionAsync"/>.
    /// </summary>
    public class GetSubscriptionResponse : UnityAPIResponse
    {
        /// <summary>
        /// A subscription id unique to the authenticated client.
        /// </summary>
        public string SubscriptionId { get; private set; }
        /// <summary>
        /// The type of delivery mechanism to deliver matching notifications:
        /// <list type="table">
        /// <listheader>
        /// <description>Values</description>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <description>"Webhook"</description>
        /// <description>Refer to <see cref="GetSubscriptionResponse.Webhook"/>.</description>
        /// </item>
        /// </list>
        /// </summary>
        public string DeliveryType { get; private set; }
        /// <summary>
        /// <para>The domain for this subscription. This determines what resources this subscription is targeting.</para>
        /// <para>For the current version of the API, the only supported domain type is GSM.</para>
        /// </summary>
        public GetSubscriptionResponseDomain Domain { get; private set; }
        /// <summary>
        /// Configuration for a webhook to deliver matching notifications to.
        /// </summary>
        public GetSubscriptionResponseWebhook Webhook { get; private set; }
        /// <summary>
        /// One or more events that match this subscription.
        /// </summary>
        public IEnumerable<string> EventTypes { get; private set; } = new List<string>();
        /// <summary>
        /// The created date and time of this subscription.
        /// <para>ISO-8601 response. Example: 2021-01-01T12:00:00Z or 2021-01-01T12:00:00-00:00.</para>
        /// </summary>
        public DateTime? CreatedDate { get; private set; }
        /// <summary>
        /// The updated date and time of this subscription.
        /// <para>ISO-8601 response. Example: 2021-01-01T12:00:00Z or 2021-01-01T12:00:00-00:00.</para>
        /// </summary>
        public DateTime? UpdatedDate { get; private set; }
    }

    /// <summary>
    /// <para>The domain for this subscription. This determines what resources this subscription is targeting.</para>
    /// <para>For the current version of the API, the only supported domain type is GSM.</para>
    /// </summary>
    public class GetSubscriptionResponseDomain
    {
        /// <summary>
        /// The type of this domain (only "GSM" supported)
        /// </summary>
        public string Type { get; private set; }
        /// <summary>
        /// The value(s) for this domain (in the case of GSM, an array of gsmKeys).
        /// </summary>
        public IEnumerable<GetSubscriptionResponseDomainValue> Values { get; private set; } = new List<GetSubscriptionResponseDomainValue>();
    }

    /// <summary>
    /// This is the gsmKey pair for a single fetched subscription. It has the same shape as the
    /// create and edit versions, but it is a separate type, so a change to one does not carry over
    /// to the others.
    /// </summary>
    public class GetSubscriptionResponseDomainValue
    {
        /// <summary>
        /// The name part of a gsmKey pair.
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// The value part of a gsmKey pair.
        /// </summary>
        public string Value { get; private set; }
    }

    /// <summary>
    /// Configuration for a webhook to deliver matching notifications to.
    /// </summary>
    public class GetSubscriptionResponseWebhook
    {
        /// <summary>
        /// This value, if present, will be included in the x-wr-api-notification-callout-context header when delivering a
        /// callout notification.
        /// </summary>
        public string DeliveryContext { get; private set; }
        /// <summary>
        /// Sets the delivery rate in seconds up to one callout per second or as many seconds as you need (e.g. 300 = one
        /// callout per five minutes).
        /// </summary>
        public int DeliveryRateInSeconds { get; private set; }
        /// <summary>
        /// The URL the service should send your notification callouts as POST payloads.
        /// </summary>
        public Uri DeliveryUrl { get; private set; }
        /// <summary>
        /// When a webhook errors out in a way that can't be resolved through retries the subscription may be automatically
        /// suspended and it'll be no longer tried until it is resumed.
        /// </summary>
        public bool Suspended { get; private set; }
        /// <summary>
        /// Statistical information about this webhook.
        /// </summary>
        public GetSubscriptionResponseWebhookStatistics Statistics { get; private set; }
    }

    /// <summary>
    /// Statistical information about this webhook.
    /// </summary>
    public class GetSubscriptionResponseWebhookStatistics
    {
        /// <summary>
        /// The date and time the last successful callout was made.
        /// <para>ISO-8601 response. Example: 2021-01-01T12:00:00Z or 2021-01-01T12:00:00-00:00.</para>
        /// </summary>
        public DateTime? LastCalloutSucceeded { get; private set; }
        /// <summary>
        /// The last date and time the last failed callout was made.
        /// <para>ISO-8601 response. Example: 2021-01-01T12:00:00Z or 2021-01-01T12:00:00-00:00.</para>
        /// </summary>
        public DateTime? LastCalloutFailed { get; private set; }
        /// <summary>
        /// The last error message of a failed call out.
        /// </summary>
        public string LastErrorMessage { get; private set; }
        /// <summary>
        /// The last activation message of a webhook.
        /// </summary>
        public string LastActivationMessage { get; private set; }
        /// <summary>
        /// Date and time when the last activation message was changed .
        /// <para>ISO-8601 response. Example: 2021-01-01T12:00:00Z or 2021-01-01T12:00:00-00:00.</para>
        /// </summary>
        public DateTime? LastActivationMessageChanged { get; private set; }
        /// <summary>
        /// This count of errors includes all errors, including 5XX, DNS, DDL, 429-Too Many Requests.
        /// </summary>
        public int ConsecutiveFailureCount { get; private set; }
    }
}
