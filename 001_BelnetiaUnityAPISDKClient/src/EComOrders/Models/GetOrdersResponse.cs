namespace Belnetia.UnityAPI.SDK.Client.EComOrders.Models
{
    /// <summary>
    /// Wraps the single order returned by the lookup.
    /// </summary>
    public class GetOrdersResponse : UnityAPIResponse
    {
        /// <summary>
        /// Main Order Data
        /// </summary>
        public GetOrdersResponseOrder Order { get; private set; }
    }
}
