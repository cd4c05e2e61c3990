/*
 * Client for the order lookup endpoint. It rejects a null request, validates it, builds the orders
 * URI from the vendor order code and hands the GET to the shared SDK client.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.EComOrders.Models;

namespace Belnetia.UnityAPI.SDK.Client.EComOrders
{
	public class EComOrdersClient : UnityAPIServiceClient, IEComOrdersClient
	{
		internal EComOrdersClient(IUnityAPISDKClient sdkClient) : base(sdkClient) { }

		/// <summary>
		/// Retrieve details for an existing order by specifying the order code
		/// </summary>
		[Obsolete("DEPRECATED: APIs under the ECom.Orders scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop for the next generation Ecommerce API functionality.")]
		public async Task<GetOrdersResponse> GetOrdersAsync(GetOrdersRequest request, CancellationToken cancellationToken = default(CancellationToken))
		{
			if (request == null) throw new ArgumentNullException(nameof(request));
			request.ValidateModel();

			// The doubled braces leave a literal {vendorOrderCode} placeholder, which Replace then
			// fills. A code of A123 gives api/ecom/orders/A123, and a null code gives
			// api/ecom/orders/.
			var requestUri = new UnityAPIRequestUri($"api/ecom/orders/{{vendorOrderCode}}"
				.Replace("{vendorOrderCode}", request.VendorOrderCode ?? ""));

			// ConfigureAwait(false) keeps the continuation off any captured context.
			return await SDKClient.ExecuteGetRequestAsync<GetOrdersResponse>(requestUri, true, cancellationToken).ConfigureAwait(false);
		}
	}
}
