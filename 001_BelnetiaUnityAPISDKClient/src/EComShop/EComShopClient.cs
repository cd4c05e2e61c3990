using System;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.EComShop.Models;

namespace Belnetia.UnityAPI.SDK.Client.EComShop
{
    /// <summary>
    /// Service client used to access the EComShop Service belnetia.unity.api.clients.
    /// The E-Com Shop Service is used process orders, trials and cancellations.
    /// </summary>
    public class EComShopClient : UnityAPIServiceClient, IEComShopClient
    {
        #region Initialization

        /// <summary>
        /// Created only from inside the SDK; every method validates its request before any network
        /// call.
        /// </summary>
        internal EComShopClient(IUnityAPISDKClient sdkClient)
            : base(sdkClient: sdkClient)
        { }

        #endregion

        #region API Client Methods

        /// <summary>
        /// Asynchronously creates a cart for an order in the API and initializes the cart
        /// with the requested Item Keycodes and Attributes.
        /// 
        /// Upon success the API returns a VendorOrderCode for the cart.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<CreateCartResponse> CreateCartAsync(
            CreateCartRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // Null is rejected before ValidateModel so the caller gets ArgumentNullException
            // rather than a failure inside validation.
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            // Validation runs before the URI is built, so required fields are known to be set when
            // they are put into the path.
            request.ValidateModel();

            var uri = new UnityAPIRequestUri(relativePath: "api/ecom/shop/carts");

            return await SDKClient
                .ExecutePostRequestAsync<CreateCartRequest, CreateCartResponse>(
                    relativeUri: uri,
                    request: request,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously returns information about the Cart's items and the validated customer.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<GetCartResponse> GetCartAsync(
            GetCartRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            request.ValidateModel();

            // VendorOrderCode is placed into the path as is, without escaping.
            var uri = new UnityAPIRequestUri(relativePath: $"api/ecom/shop/carts/{request.VendorOrderCode}");

            return await SDKClient
                .ExecuteGetRequestAsync<GetCartResponse>(
                    relativeUri: uri,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously is used to establish vendor customers for a given cart. 
        /// There are three possible modes the service can be operated in. A Scan for Matches,
        /// Automatic Creation of Vendor Customers, or simply providing a VendorCustomerCode as a most likely candidate.
        /// In all cases the API will provide the chosen customer information along with modules added 
        /// and total cost of the cart.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<SetCartCustomersResponse> SetCartCustomersAsync(
            SetCartCustomersRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            request.ValidateModel();

            // POST and GET share this path; the HTTP method decides whether customers are set or
            // read.
            var uri = new UnityAPIRequestUri(relativePath: $"api/ecom/shop/carts/{request.VendorOrderCode}/customers");

            return await SDKClient
                .ExecutePostRequestAsync<SetCartCustomersRequest, SetCartCustomersResponse>(
                    relativeUri: uri,
                    request: request,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously returns the order cart's current vendor customers.  The Vendor Customers a suggested
        /// as a result of calling the SetCartCustomersAsync service method.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<GetCartCustomersResponse> GetCartCustomersAsync(
            GetCartCustomersRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            request.ValidateModel();

            var uri = new UnityAPIRequestUri(relativePath: $"api/ecom/shop/carts/{request.VendorOrderCode}/customers");

            return await SDKClient
                .ExecuteGetRequestAsync<GetCartCustomersResponse>(
                    relativeUri: uri,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously creates an order from an API Store cart given a valid Vendor Order Code.
        /// The results provide licensing information and generated keycodes to be used to generate
        /// licenses for customers.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        public async Task<CreateOrderResponse> CreateOrderAsync(
            CreateOrderRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            request.ValidateModel();

            var uri = new UnityAPIRequestUri(relativePath: "api/ecom/shop/orders");

            return await SDKClient
                .ExecutePostRequestAsync<CreateOrderRequest, CreateOrderResponse>(
                    relativeUri: uri,
                    request: request,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously returns the current status for Licenses previously generated.
        /// There is an expectation that a previous success result was obtained
        /// from calling the CreateOrderAsync service method and that generation
        /// of license keycodes has completed; otherwise, no licensing status can be obtained.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<GetProductOrderStatusResponse> GetProductOrderStatusAsync(
            GetProductOrderStatusRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            request.ValidateModel();

            // Keycode is inserted into the path as is, so a keycode containing reserved URL
            // characters changes the route.
            var uri = new UnityAPIRequestUri(relativePath: $"api/ecom/shop/products/{request.Keycode}/orderstatus");

            return await SDKClient
                .ExecuteGetRequestAsync<GetProductOrderStatusResponse>(
                    relativeUri: uri,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously cancels an order for a previously generated and active License.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<CancelProductResponse> CancelProductAsync(
            CancelProductRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            request.ValidateModel();

            // Cancellation is a DELETE on the keycode and category pair; both values come from
            // required fields.
            var uri = new UnityAPIRequestUri(relativePath: $"api/ecom/shop/products/{request.Keycode}/licensecategory/{request.LicenseCategoryName}");

            return await SDKClient
                .ExecuteDeleteRequestAsync<CancelProductResponse>(
                    relativeUri: uri,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously returns information about a previously generated license.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<GetProductResponse> GetProductAsync(
            GetProductRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            request.ValidateModel();

            var uri = new UnityAPIRequestUri(relativePath: $"api/ecom/shop/products/{request.Keycode}");

            return await SDKClient
                .ExecuteGetRequestAsync<GetProductResponse>(
                    relativeUri: uri,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously returns information about the child licenses of a previously generated license.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<GetProductChildLicensesResponse> GetProductChildLicensesAsync(
            GetProductChildLicensesRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            request.ValidateModel();

            var uri = new UnityAPIRequestUri(relativePath: $"api/ecom/shop/products/{request.Keycode}/childlicenses");

            return await SDKClient
                .ExecuteGetRequestAsync<GetProductChildLicensesResponse>(
                    relativeUri: uri,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously creates a trial product.
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<CreateTrialProductResponse> CreateTrialProductAsync(
            CreateTrialProductRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            request.ValidateModel();

            var uri = new UnityAPIRequestUri(relativePath: "api/ecom/shop/trials");

            return await SDKClient
                .ExecutePostRequestAsync<CreateTrialProductRequest, CreateTrialProductResponse>(
                    relativeUri: uri,
                    request: request,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Asynchronously Adds a module to a previously generated trial
        /// </summary>
        /// <exception cref="UnityAPISDKAggregateException"></exception>
        /// <exception cref="UnityAPIErrorException"></exception>
        public async Task<AddTrialModuleResponse> AddTrialModuleAsync(
            AddTrialModuleRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(paramName: "request");
            }
            request.ValidateModel();

            // The keycode goes in the path and the modules go in the JSON body.
            var uri = new UnityAPIRequestUri(relativePath: $"api/ecom/shop/trials/{request.Keycode}/modules");

            return await SDKClient
                .ExecutePostRequestAsync<AddTrialModuleRequest, AddTrialModuleResponse>(
                    relativeUri: uri,
                    request: request,
                    needToken: true,
                    cancellationToken: cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }
        #endregion
    }
}
