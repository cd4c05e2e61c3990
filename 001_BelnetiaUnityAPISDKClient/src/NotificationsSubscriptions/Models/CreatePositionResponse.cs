using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Response from <see cref="INotificationsSubscriptionsClient.CreatePositionAsync"/>.
    /// </summary>
    public class CreatePositionResponse : UnityAPIResponse
    {
        /// <summary>
        /// A string representing the created position.
        /// </summary>
        public string Position { get; private set; }
    }
}
