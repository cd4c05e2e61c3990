using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.EComShop.Models;

namespace Belnetia.UnityAPI.SDK.Client.EComShop
{
    /// <summary>
    /// This is the replacement that the Obsolete messages on IEComLicensesClient and
    /// IEComOrdersClient point callers to. Renaming any operation here leaves those messages naming
    /// an operation that no longer exists. None of these members is marked Obsolete. The summaries
    /// describe a purchase flow: a cart is created, customer identities are set on its products,
    /// and an order then completes the purchase. Provisioning and fulfillment are reported
    /// separately from the order itself by GetProductOrderStatusAsync. Trial creation is limited by
    /// contract settings.
    /// </summary>
    public interface IEComShopClient : IUnityAPIServiceClient
    {
        /// <summary>
        /// Creates a purchase cart for products.
        /// </summary>
        Task<CreateCartResponse> CreateCartAsync(CreateCartRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Returns information about a purchase cart.
        /// </summary>
        Task<GetCartResponse> GetCartAsync(GetCartRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Sets the customer identities for one or more products in a purchase cart.
        /// </summary>
        Task<SetCartCustomersResponse> SetCartCustomersAsync(SetCartCustomersRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Retreives the customer identities for products in a purchase cart.
        /// </summary>
        Task<GetCartCustomersResponse> GetCartCustomersAsync(GetCartCustomersRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Completes a purchase of one or more products.
        /// </summary>
        Task<CreateOrderResponse> CreateOrderAsync(CreateOrderRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Returns status of provisioning (license creation) and fulfillment (physical product creation) for a product.
        /// </summary>
        Task<GetProductOrderStatusResponse> GetProductOrderStatusAsync(GetProductOrderStatusRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Cancels one or more product.
        /// </summary>
        Task<CancelProductResponse> CancelProductAsync(CancelProductRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Returns information about a purchased product.
        /// </summary>
        Task<GetProductResponse> GetProductAsync(GetProductRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Returns the child licenses that are purchased as a part of a parent product.
        /// </summary>
        Task<GetProductChildLicensesResponse> GetProductChildLicensesAsync(GetProductChildLicensesRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Initiates one or more trial products. Only valid for certain contract types; or, number of trials is limited to a certain number per year, based on contract settings.
        /// </summary>
        Task<CreateTrialProductResponse> CreateTrialProductAsync(CreateTrialProductRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Adds trial modules to an existing trial product.
        /// </summary>
        Task<AddTrialModuleResponse> AddTrialModuleAsync(AddTrialModuleRequest request, CancellationToken cancellationToken = default(CancellationToken));
    }
}
