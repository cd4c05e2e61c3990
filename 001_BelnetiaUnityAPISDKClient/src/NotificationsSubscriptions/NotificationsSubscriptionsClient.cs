using System;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions
{
    /// <summary>
    /// The Notifications and Subscriptions API is an authenticated REST API with methods available over HTTPS.
    /// </summary>
    public class NotificationsSubscriptionsClient : UnityAPIServiceClient, INotificationsSubscriptionsClient
    {
        /// <summary>
        /// Only code inside this assembly can construct the client, so callers get it through the
        /// SDK client that owns the shared connection state passed to the base class.
        /// </summary>
        internal NotificationsSubscriptionsClient(IUnityAPISDKClient sdkClient) : base(sdkClient) { }
        /// <summary>
        /// Returns a list of event types that can be subscribed to.
        /// <para>Required scope(s): notifications.read</para>
        /// </summary>
        /// <param name='cancellationToken'><inheritdoc cref="IUnityAPIServiceClient" path="/param[@name='cancellationToken']"/></param>
        /// <exception cref="UnityAPIAuthorizationException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIAuthorizationException']"/></exception>
        /// <exception cref="UnityAPIException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIException']"/></exception>
        /// <exception cref="OperationCanceledException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='OperationCanceledException']"/></exception>
        /// <returns><inheritdoc cref="IUnityAPIServiceClient" path="/returns"/></returns>
        public async Task<GetEventTypesResponse> GetEventTypesAsync(CancellationToken cancellationToken = default)
        {
            // This route has no subscription id segment, so nothing from the caller goes into the
            // path.
            var uri = new UnityAPIRequestUri($"api/notifications/subscriptions/eventtypes");

            // Every call in this client passes true at this position. Keep new calls consistent
            // with that unless the base client's meaning for it is checked.
            return await SDKClient.ExecuteGetRequestAsync<GetEventTypesResponse>(uri, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Get all subscriptions for the authenticated client.
        /// <para>Required scope(s): notifications.read</para>
        /// </summary>
        /// <param name='cancellationToken'><inheritdoc cref="IUnityAPIServiceClient" path="/param[@name='cancellationToken']"/></param>
        /// <exception cref="UnityAPIAuthorizationException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIAuthorizationException']"/></exception>
        /// <exception cref="UnityAPIException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIException']"/></exception>
        /// <exception cref="OperationCanceledException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='OperationCanceledException']"/></exception>
        /// <returns><inheritdoc cref="IUnityAPIServiceClient" path="/returns"/></returns>
        public async Task<GetSubscriptionsResponse> GetSubscriptionsAsync(CancellationToken cancellationToken = default)
        {
            // This route is the same one CreateSubscriptionAsync posts to. The HTTP verb alone
            // tells listing apart from creating.
            var uri = new UnityAPIRequestUri($"api/notifications/subscriptions");

            // The whole list comes back in one response. This method takes no paging parameters.
            return await SDKClient.ExecuteGetRequestAsync<GetSubscriptionsResponse>(uri, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a single subscription for the authenticated client.
        /// <para>Required scope(s): notifications.write</para>
        /// </summary>
        /// <param name='request'>Request.</param>
        /// <param name='cancellationToken'><inheritdoc cref="IUnityAPIServiceClient" path="/param[@name='cancellationToken']"/></param>
        /// <exception cref="ArgumentNullException"><c>null</c> value provided for request.</exception>
        /// <exception cref="UnityAPIAuthorizationException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIAuthorizationException']"/></exception>
        /// <exception cref="UnityAPIException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIException']"/></exception>
        /// <exception cref="OperationCanceledException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='OperationCanceledException']"/></exception>
        /// <returns><inheritdoc cref="IUnityAPIServiceClient" path="/returns"/></returns>
        public async Task<CreateSubscriptionResponse> CreateSubscriptionAsync(CreateSubscriptionRequest request, CancellationToken cancellationToken = default)
        {
            // The null check comes first because ValidateModel is an instance call and would fail
            // on a null request with a less helpful exception.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            // The [Required] members are checked before any request is built, so a request missing
            // DeliveryType, Domain or EventTypes never reaches the network.
            request.ValidateModel();
            // Create posts to the collection route. The server assigns the subscription id, and it
            // is returned in CreateSubscriptionResponse.SubscriptionId.
            var uri = new UnityAPIRequestUri($"api/notifications/subscriptions");

            // The request object is serialized as the POST body. Every public settable member of
            // CreateSubscriptionRequest, including a null Webhook, goes through the serializer.
            return await SDKClient.ExecutePostRequestAsync<CreateSubscriptionRequest, CreateSubscriptionResponse>(uri, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a single subscription which was created by the authenticated client.
        /// <para>Required scope(s): notifications.read</para>
        /// </summary>
        /// <param name='request'>Request.</param>
        /// <param name='cancellationToken'><inheritdoc cref="IUnityAPIServiceClient" path="/param[@name='cancellationToken']"/></param>
        /// <exception cref="ArgumentNullException"><c>null</c> value provided for request.</exception>
        /// <exception cref="UnityAPIAuthorizationException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIAuthorizationException']"/></exception>
        /// <exception cref="UnityAPIException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIException']"/></exception>
        /// <exception cref="OperationCanceledException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='OperationCanceledException']"/></exception>
        /// <returns><inheritdoc cref="IUnityAPIServiceClient" path="/returns"/></returns>
        public async Task<GetSubscriptionResponse> GetSubscriptionAsync(GetSubscriptionRequest request, CancellationToken cancellationToken = default)
        {
            // Checking for null before validating keeps ArgumentNullException as the documented
            // failure for a missing request.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            // SubscriptionId is [Required], so validation runs before the id is inserted into the
            // path. Without it, an empty id would leave the path ending in "subscriptions/", which
            // is the list route.
            request.ValidateModel();
            // The doubled braces in the interpolated string produce the literal "{subscriptionId}"
            // token for Replace. The id is inserted as-is, without URL encoding, so a value
            // containing "/" or "?" changes the path that is sent.
            var uri = new UnityAPIRequestUri($"api/notifications/subscriptions/{{subscriptionId}}".Replace("{subscriptionId}", request.SubscriptionId ?? ""));

            // The id travels only in the path. GET sends no body.
            return await SDKClient.ExecuteGetRequestAsync<GetSubscriptionResponse>(uri, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the delivery preference, notifications, statistics, or suspended status of a single subscription which
        /// was created by the authenticated client.
        /// <para>Required scope(s): notifications.write</para>
        /// </summary>
        /// <param name='request'>Request.</param>
        /// <param name='cancellationToken'><inheritdoc cref="IUnityAPIServiceClient" path="/param[@name='cancellationToken']"/></param>
        /// <exception cref="ArgumentNullException"><c>null</c> value provided for request.</exception>
        /// <exception cref="UnityAPIAuthorizationException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIAuthorizationException']"/></exception>
        /// <exception cref="UnityAPIException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIException']"/></exception>
        /// <exception cref="OperationCanceledException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='OperationCanceledException']"/></exception>
        /// <returns><inheritdoc cref="IUnityAPIServiceClient" path="/returns"/></returns>
        public async Task<EditSubscriptionResponse> EditSubscriptionAsync(EditSubscriptionRequest request, CancellationToken cancellationToken = default)
        {
            // Only SubscriptionId is [Required] on an edit. The other members may be left null,
            // and they are still passed to the serializer.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            // Validation runs before the URI is built, so a missing id fails locally instead of
            // producing a PUT to the collection route.
            request.ValidateModel();
            // The path is built the same way as in GetSubscriptionAsync, and the id is not escaped
            // here either.
            var uri = new UnityAPIRequestUri($"api/notifications/subscriptions/{{subscriptionId}}".Replace("{subscriptionId}", request.SubscriptionId ?? ""));

            // The whole request, SubscriptionId included, is sent as the PUT body, so the id
            // appears both in the path and in the payload.
            return await SDKClient.ExecutePutRequestAsync<EditSubscriptionRequest, EditSubscriptionResponse>(uri, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete a single subscription which was created by the authenticated client.
        /// <para>Required scope(s): notifications.delete</para>
        /// </summary>
        /// <param name='request'>Request.</param>
        /// <param name='cancellationToken'><inheritdoc cref="IUnityAPIServiceClient" path="/param[@name='cancellationToken']"/></param>
        /// <exception cref="ArgumentNullException"><c>null</c> value provided for request.</exception>
        /// <exception cref="UnityAPIAuthorizationException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIAuthorizationException']"/></exception>
        /// <exception cref="UnityAPIException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIException']"/></exception>
        /// <exception cref="OperationCanceledException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='OperationCanceledException']"/></exception>
        /// <returns><inheritdoc cref="IUnityAPIServiceClient" path="/returns"/></returns>
        public async Task<DeleteSubscriptionResponse> DeleteSubscriptionAsync(DeleteSubscriptionRequest request, CancellationToken cancellationToken = default)
        {
            // Null is rejected before validation, for the same reason as in the other request
            // methods.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            // Validating first matters most here. A blank id would otherwise turn into a DELETE
            // against the collection route.
            request.ValidateModel();
            // The id is placed unescaped into the path, like the other single-subscription routes.
            var uri = new UnityAPIRequestUri($"api/notifications/subscriptions/{{subscriptionId}}".Replace("{subscriptionId}", request.SubscriptionId ?? ""));

            // DELETE carries no body. The request object supplies only the path segment.
            return await SDKClient.ExecuteDeleteRequestAsync<DeleteSubscriptionResponse>(uri, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetch notifications for a single subscription which was created by the authenticated client.
        /// <para>Required scope(s): notifications.read</para>
        /// </summary>
        /// <param name='request'>Request.</param>
        /// <param name='cancellationToken'><inheritdoc cref="IUnityAPIServiceClient" path="/param[@name='cancellationToken']"/></param>
        /// <exception cref="ArgumentNullException"><c>null</c> value provided for request.</exception>
        /// <exception cref="UnityAPIAuthorizationException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIAuthorizationException']"/></exception>
        /// <exception cref="UnityAPIException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIException']"/></exception>
        /// <exception cref="OperationCanceledException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='OperationCanceledException']"/></exception>
        /// <returns><inheritdoc cref="IUnityAPIServiceClient" path="/returns"/></returns>
        public async Task<FetchNotificationsResponse> FetchNotificationsAsync(FetchNotificationsRequest request, CancellationToken cancellationToken = default)
        {
            // Null is rejected first so the later Position access cannot fail on a null request.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            // Both SubscriptionId and Position are [Required], so neither can be missing when the
            // URI is built below.
            request.ValidateModel();
            // The fetch route appends "/fetch" after the unescaped id.
            var uri = new UnityAPIRequestUri($"api/notifications/subscriptions/{{subscriptionId}}/fetch".Replace("{subscriptionId}", request.SubscriptionId ?? ""));
            // Unlike the id in the path, Position is URL-encoded as a query parameter, so opaque
            // position strings returned by the service can be passed back unchanged.
            uri.AddParameterUrlEncoded("position", request.Position);
            // A single call returns one batch. To read more, callers repeat the call with
            // NextPosition while MoreAvailable is true.
            return await SDKClient.ExecuteGetRequestAsync<FetchNotificationsResponse>(uri, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Create a position to use in calls to FetchNotifications.
        /// <para>Required scope(s): notifications.write</para>
        /// </summary>
        /// <param name='request'>Request.</param>
        /// <param name='cancellationToken'><inheritdoc cref="IUnityAPIServiceClient" path="/param[@name='cancellationToken']"/></param>
        /// <exception cref="ArgumentNullException"><c>null</c> value provided for request.</exception>
        /// <exception cref="UnityAPIAuthorizationException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIAuthorizationException']"/></exception>
        /// <exception cref="UnityAPIException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIException']"/></exception>
        /// <exception cref="OperationCanceledException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='OperationCanceledException']"/></exception>
        /// <returns><inheritdoc cref="IUnityAPIServiceClient" path="/returns"/></returns>
        public async Task<CreatePositionResponse> CreatePositionAsync(CreatePositionRequest request, CancellationToken cancellationToken = default)
        {
            // Null is rejected first, as in the other request methods.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            // PositionType is [Required], but StartDate is not. Nothing here checks that StartDate
            // is set when PositionType is "StartAtDate".
            request.ValidateModel();
            // The position route appends "/position" after the unescaped id.
            var uri = new UnityAPIRequestUri($"api/notifications/subscriptions/{{subscriptionId}}/position".Replace("{subscriptionId}", request.SubscriptionId ?? ""));

            // The request, including PositionType and StartDate, is serialized as the POST body.
            // The returned Position string is meant to be passed to FetchNotificationsAsync.
            return await SDKClient.ExecutePostRequestAsync<CreatePositionRequest, CreatePositionResponse>(uri, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Suspend a webhook.
        /// <para>Required scope(s): notifications.write</para>
        /// </summary>
        /// <param name='request'>Request.</param>
        /// <param name='cancellationToken'><inheritdoc cref="IUnityAPIServiceClient" path="/param[@name='cancellationToken']"/></param>
        /// <exception cref="ArgumentNullException"><c>null</c> value provided for request.</exception>
        /// <exception cref="UnityAPIAuthorizationException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIAuthorizationException']"/></exception>
        /// <exception cref="UnityAPIException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIException']"/></exception>
        /// <exception cref="OperationCanceledException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='OperationCanceledException']"/></exception>
        /// <returns><inheritdoc cref="IUnityAPIServiceClient" path="/returns"/></returns>
        public async Task<SuspendWebhookResponse> SuspendWebhookAsync(SuspendWebhookRequest request, CancellationToken cancellationToken = default)
        {
            // Null is rejected first, as in the other request methods.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            // SubscriptionId is the only member, and validation guarantees it is present before
            // the path is built.
            request.ValidateModel();
            // Suspending is addressed by subscription id, not by webhook URL.
            var uri = new UnityAPIRequestUri($"api/notifications/subscriptions/{{subscriptionId}}/suspendwebhook".Replace("{subscriptionId}", request.SubscriptionId ?? ""));

            // The request is still posted as a body even though its only member is already in the
            // path.
            return await SDKClient.ExecutePostRequestAsync<SuspendWebhookRequest, SuspendWebhookResponse>(uri, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Resume a webhook that has been suspended.
        /// <para>Required scope(s): notifications.write</para>
        /// </summary>
        /// <param name='request'>Request.</param>
        /// <param name='cancellationToken'><inheritdoc cref="IUnityAPIServiceClient" path="/param[@name='cancellationToken']"/></param>
        /// <exception cref="ArgumentNullException"><c>null</c> value provided for request.</exception>
        /// <exception cref="UnityAPIAuthorizationException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIAuthorizationException']"/></exception>
        /// <exception cref="UnityAPIException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='UnityAPIException']"/></exception>
        /// <exception cref="OperationCanceledException"><inheritdoc cref="IUnityAPIServiceClient" path="/exception[@cref='OperationCanceledException']"/></exception>
        /// <returns><inheritdoc cref="IUnityAPIServiceClient" path="/returns"/></returns>
        public async Task<ResumeWebhookResponse> ResumeWebhookAsync(ResumeWebhookRequest request, CancellationToken cancellationToken = default)
        {
            // Null is rejected first, as in the other request methods.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            // SubscriptionId is the only member, and validation guarantees it is present before
            // the path is built.
            request.ValidateModel();
            // Resuming uses the same path shape as suspending, differing only in the last segment.
            var uri = new UnityAPIRequestUri($"api/notifications/subscriptions/{{subscriptionId}}/resumewebhook".Replace("{subscriptionId}", request.SubscriptionId ?? ""));

            // As with suspend, the request is posted as a body even though the id is also in the
            // path.
            return await SDKClient.ExecutePostRequestAsync<ResumeWebhookRequest, ResumeWebhookResponse>(uri, request, true, cancellationToken).ConfigureAwait(false);
        }
    }
}
