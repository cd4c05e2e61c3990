using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions
{
    /// <summary>
    /// Methods without a request parameter act on the authenticated caller. Before notifications
    /// are sent, the callback uri must echo back the custom header the service sends to it. A patch
    /// overwrites every value it specifies except SubscriptionId. A fetch creates a position if one
    /// is missing.
    /// </summary>
    public interface INotificationsSubscriptionsClient : IUnityAPIServiceClient
    {
        /// <summary>
        /// Get the collection of event types that are available for subscriptions
        /// </summary>
        Task<GetEventTypesResponse> GetEventTypesAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Get all subscriptions created by the authenticated api caller.
        /// </summary>
        Task<GetSubscriptionsResponse> GetSubscriptionsAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Create a subscription for the authenticated api caller using the specified values. This creates a request for notifications for one of the enumerated event types. When events matching the subscription are generated they are sent to the specified web callback uri. The web callback uri is expected to accept an HTTP POST. A custom HTTP header will be used when making the callback to identify an identity attempting to take over the web callback uri. The web callback uri will need to respond with this same custom HTTP header and value before the service will start sending subscriptions to that web callback uri.
        /// </summary>
        Task<CreateSubscriptionResponse> CreateSubscriptionAsync(CreateSubscriptionRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Get the specified subscription.
        /// </summary>
        Task<GetSubscriptionResponse> GetSubscriptionAsync(GetSubscriptionRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Patch an existing subscription. With the exception of SubscriptionId any value specified on the patch call will override the existing version of that value.
        /// </summary>
        Task<EditSubscriptionResponse> EditSubscriptionAsync(EditSubscriptionRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Deletes the specified subscription.
        /// </summary>
        Task<DeleteSubscriptionResponse> DeleteSubscriptionAsync(DeleteSubscriptionRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Fetch notifications since last position. Creates a position if one does not already exist.
        /// </summary>
        Task<FetchNotificationsResponse> FetchNotificationsAsync(FetchNotificationsRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Create or re-set a position. If SubscriptionId is not specified the position shall be across all subscriptions (Global Position). If Timestamp is not specified current time shall be used. If SubscriptionIdSpecific is not specified the position shall be across all subscription Ids.
        /// </summary>
        Task<CreatePositionResponse> CreatePositionAsync(CreatePositionRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Suspend the ability for a subscription to send notifications to a webhook.
        /// </summary>
        Task<SuspendWebhookResponse> SuspendWebhookAsync(SuspendWebhookRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Resume the ability for a subscription to send notifications to a webhook.
        /// </summary>
        Task<ResumeWebhookResponse> ResumeWebhookAsync(ResumeWebhookRequest request, CancellationToken cancellationToken = default(CancellationToken));
    }
}
