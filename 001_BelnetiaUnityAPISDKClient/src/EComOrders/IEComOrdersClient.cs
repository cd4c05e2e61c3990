using System;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.EComOrders.Models;

namespace Belnetia.UnityAPI.SDK.Client.EComOrders
{
    /// <summary>
    /// This contract has one member and it is marked Obsolete, so any use of it produces a compiler
    /// warning. Its message names only the ECom.Shop scope and no specific replacement operation.
    /// The method takes a request object and an optional cancellation token; the default token
    /// gives no cancellation.
    /// </summary>
    public interface IEComOrdersClient : IUnityAPIServiceClient
    {
        /// <summary>
        /// Get a list of available purchase orders.
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Orders scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Orders scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop for the next generation Ecommerce API functionality.")]
        Task<GetOrdersResponse> GetOrdersAsync(GetOrdersRequest request, CancellationToken cancellationToken = default(CancellationToken));
    }
}
