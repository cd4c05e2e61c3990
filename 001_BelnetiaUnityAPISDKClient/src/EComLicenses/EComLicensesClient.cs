using System;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.EComLicenses.Models;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses
{
    /// <summary>
    /// Thin wrapper over the shared SDK client: each method validates its request, builds a
    /// relative URL under api/ecom/licenses and sends it with the matching HTTP verb. Every call
    /// passes true as the second argument to the SDK execute method.
    /// </summary>
    public class EComLicensesClient : UnityAPIServiceClient, IEComLicensesClient
    {
        /// <summary>
        /// Internal so callers obtain this client through the SDK client rather than constructing
        /// it with an arbitrary IUnityAPISDKClient.
        /// </summary>
        internal EComLicensesClient(IUnityAPISDKClient sdkClient) : base(sdkClient)
        {
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Get License) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>This method allows you to retrieve details about a license.</para>
        /// <para>Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<GetLicenseByLicenseIdResponse> GetLicenseByLicenseIdAsync(GetLicenseByLicenseIdRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Null is rejected before ValidateModel, so a missing request raises
            // ArgumentNullException rather than a validation error.
            if (request == null) throw new ArgumentNullException(nameof(request));
            // Validation runs before the URL is built, so a request missing its [Required]
            // LicenseId fails locally without a network call.
            request.ValidateModel();


            // LicenseId is a nullable Int64 placed straight into the path; validation above
            // ensures it is not null here.
            var url = $"api/ecom/licenses/{request.LicenseId}";
            var urlRequest = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetLicenseByLicenseIdResponse>(urlRequest, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Create Cart) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>This method allows you to update a license. You only need to supply the fields you want to change. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<UpdateLicenseByLicenseIdResponse> UpdateLicenseByLicenseIdAsync(UpdateLicenseByLicenseIdRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            // Validation comes first, so a missing LicenseId never produces a PUT to a path with
            // an empty segment.
            request.ValidateModel();

            var url = $"api/ecom/licenses/{request.LicenseId}";
            var urlRequest = new UnityAPIRequestUri(url);
            // The whole request object is sent as the PUT body, including LicenseId, which also
            // appears in the path.
            return await SDKClient.ExecutePutRequestAsync<UpdateLicenseByLicenseIdRequest, UpdateLicenseByLicenseIdResponse>(urlRequest, request, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Cancel Product) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>This method allows you to delete a license. Deleting a license does not remove any child licenses associated to it. It only removes a parent-child relationship. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<DeleteLicenseByLicenseIdResponse> DeleteLicenseByLicenseIdAsync(DeleteLicenseByLicenseIdRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();

            var url = $"api/ecom/licenses/{request.LicenseId}";
            var urlRequest = new UnityAPIRequestUri(url);
            // DELETE carries no body; the license is identified by the path alone.
            return await SDKClient.ExecuteDeleteRequestAsync<DeleteLicenseByLicenseIdResponse>(urlRequest, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Get License) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>This method allows you to retrieve details about a license. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<GetLicenseByKeycodeResponse> GetLicenseByKeycodeAsync(GetLicenseByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();


            // Keycode and license id share the same path pattern, so the service tells them apart
            // by the segment value itself. The keycode is interpolated without escaping, so any
            // reserved URL characters in it pass through as typed.
            var url = $"api/ecom/licenses/{request.Keycode}";
            var urlRequest = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetLicenseByKeycodeResponse>(urlRequest, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Create Cart) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>This method allows you to update a license. You only need to supply the fields you want to change. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<UpdateLicenseByKeycodeResponse> UpdateLicenseByKeycodeAsync(UpdateLicenseByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();

            var url = $"api/ecom/licenses/{request.Keycode}";
            var urlRequest = new UnityAPIRequestUri(url);
            // The request, including Keycode, is serialized as the PUT body alongside the keycode
            // path segment.
            return await SDKClient.ExecutePutRequestAsync<UpdateLicenseByKeycodeRequest, UpdateLicenseByKeycodeResponse>(urlRequest, request, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Cancel Product) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>This method allows you to delete a license. Deleting a license does not remove any child licenses associated to it. It only removes a parent-child relationship. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<DeleteLicenseByKeycodeResponse> DeleteLicenseByKeycodeAsync(DeleteLicenseByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();

            var url = $"api/ecom/licenses/{request.Keycode}";
            var urlRequest = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteDeleteRequestAsync<DeleteLicenseByKeycodeResponse>(urlRequest, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Get Child Licenses) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>Use this method to get information about child licenses. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<GetChildLicensesByKeycodeResponse> GetChildLicensesByKeycodeAsync(GetChildLicensesByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();


            // Child licenses sit under the parent keycode as a sub-resource.
            var url = $"api/ecom/licenses/{request.Keycode}/childLicenses";
            var urlRequest = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetChildLicensesByKeycodeResponse>(urlRequest, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Create Cart) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>Use this method to provision a license. The serial number returned in the response is the primary identifier of this license. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<CreateLicensesResponse> CreateLicensesAsync(CreateLicensesRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();


            // Creation posts to the collection root; identifiers for the new licenses come back in
            // the response items.
            var url = $"api/ecom/licenses";
            var urlRequest = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<CreateLicensesRequest, CreateLicensesResponse>(urlRequest, request, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Create Trial) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>Use this method to provision a license (Global Trial license key for Essentials and Complete). The serial number returned in the response is the primary identifier of this license. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<CreateTrialLicensesResponse> CreateTrialLicensesAsync(CreateTrialLicensesRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();


            // Trials use a fixed createTrial segment, which occupies the same position where
            // keycodes and license ids go.
            var url = $"api/ecom/licenses/createTrial";
            var urlRequest = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<CreateTrialLicensesRequest, CreateTrialLicensesResponse>(urlRequest, request, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Add Trial Module) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>This method allows you to add a trial module to a license by the license's Keycode. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<AddTrialModuleByKeycodeResponse> AddTrialModuleByKeycodeAsync(AddTrialModuleByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();


            // The Modules list travels in the POST body; only the keycode goes in the path.
            var url = $"api/ecom/licenses/{request.Keycode}/addTrialModule";
            var urlRequest = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<AddTrialModuleByKeycodeRequest, AddTrialModuleByKeycodeResponse>(urlRequest, request, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Add Trial Module) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>This method allows you to add a trial module to a license by the license's License Id. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<AddTrialModuleByLicenseIdResponse> AddTrialModuleByLicenseIdAsync(AddTrialModuleByLicenseIdRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();

            var url = $"api/ecom/licenses/{request.LicenseId}/addTrialModule";
            var urlRequest = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<AddTrialModuleByLicenseIdRequest, AddTrialModuleByLicenseIdResponse>(urlRequest, request, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Cancel Product) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>This method uses the Unity Key and Modules to lookup a license and deletes the given module. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<DeleteModuleByKeycodeResponse> DeleteModuleByKeycodeAsync(DeleteModuleByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();


            // The module code is the segment after the keycode. A DELETE to this two-segment path
            // removes one module, while the one-segment form removes the license.
            var url = $"api/ecom/licenses/{request.Keycode}/{request.Modulecode}";
            var urlRequest = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteDeleteRequestAsync<DeleteModuleByKeycodeResponse>(urlRequest, true, cancellationToken).ConfigureAwait(false);
        }

        [Obsolete(@"DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Cancel Product) for the next generation Ecommerce API functionality.")]
        ///  <summary>
        /// <para>This method uses the License Id and Module code to lookup a license and deletes the given module. Required scope - `ECom.Licenses`</para>
        /// </summary>
        public async Task<DeleteModuleByLicenseIdResponse> DeleteModuleByLicenseIdAsync(DeleteModuleByLicenseIdRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            request.ValidateModel();


            // Same two-segment shape as the keycode variant, keyed by license id instead.
            var url = $"api/ecom/licenses/{request.LicenseId}/{request.Modulecode}";
            var urlRequest = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteDeleteRequestAsync<DeleteModuleByLicenseIdResponse>(urlRequest, true, cancellationToken).ConfigureAwait(false);
        }
    }
}
