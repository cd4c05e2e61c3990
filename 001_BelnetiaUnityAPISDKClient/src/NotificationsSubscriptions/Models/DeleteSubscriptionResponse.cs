using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Response from <see cref="INotificationsSubscriptionsClient.DeleteSubscriptionAsync"/>.
    /// </summary>
    public class DeleteSubscriptionResponse : UnityAPIResponse { }
}
