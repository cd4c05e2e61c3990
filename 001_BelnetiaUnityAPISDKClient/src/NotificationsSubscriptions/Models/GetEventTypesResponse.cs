using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models;

namespace Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models
{
    /// <summary>
    /// Response from <see cref="INotificationsSubscriptionsClient.GetEventTypesAsync"/>.
    /// </summary>
    public class GetEventTypesResponse : UnityAPIResponse
    {
        /// <summary>
        /// The number of event types returned.
        /// </summary>
        public int Count { get; private set; }
        /// <summary>
        /// A collection of eventTypes.
        /// </summary>
        public IEnumerable<GetEventTypesResponseEventType> EventTypes { get; private set; } = new List<GetEventTypesResponseEventType>();
    }

    /// <summary>
    /// A collection of eventTypes.
    /// </summary>
    public class GetEventTypesResponseEventType
    {
        /// <summary>
        /// The event type that can be delievered.
        /// </summary>
        public string EventType { get; private set; }
        /// <summary>
        /// The description of the event type that can be delievered.
        /// </summary>
        public string Description { get; private set; }
        /// <summary>
        /// The scopes this event type is associated with.
        /// </summary>
        public IEnumerable<string> Scopes { get; private set; } = new List<string>();
        /// <summary>
        /// The domain of the event types available for delivery.
        /// </summary>
        public IEnumerable<GetEventTypesResponseEventTypeDomain> Domains { get; private set; } = new List<GetEventTypesResponseEventTypeDomain>();
    }

    /// <summary>
    /// The domain of the event types available for delivery.
    /// </summary>
    public class GetEventTypesResponseEventTypeDomain
    {
        /// <summary>
        /// The type of this domain. Currently the only value is "GSM".
        /// </summary>
        public string Type { get; private set; }
        /// <summary>
        /// An array of values for this domain. For GSM, this is an array of GSMKeys. 
        /// </summary>
        public IEnumerable<string> Values { get; private set; } = new List<string>();
    }
}
