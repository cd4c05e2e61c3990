using System;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.EComLicenses.Models;

namespace Belnetia.UnityAPI.SDK.Client.EComLicenses
{
    /// <summary>
    /// Every member of this contract carries an Obsolete attribute, so each call site compiles with
    /// a warning. The request and response model types are kept separate from the EComShop ones
    /// even where the operations overlap. Each method takes a single request object plus an
    /// optional token, and the token defaults to none, which means a caller who passes nothing
    /// cannot cancel. The interface extends IUnityAPIServiceClient, so any implementation must also
    /// satisfy that shared contract. Licenses here are addressed in two parallel ways, by License
    /// Id or by Keycode, and most operations come in both forms. Get, update and delete exist for
    /// each form, and adding or deleting trial modules is likewise offered twice. When adding a
    /// member, keep the pairing and keep the Obsolete text identical to the summary remarks,
    /// because both are what users of the contract see. Each Obsolete message names the EComShop
    /// operation that replaces it, so a rename on IEComShopClient should be reflected in these
    /// messages.
    /// </summary>
    public interface IEComLicensesClient : IUnityAPIServiceClient
    {
        /// <summary>
        /// Obtain license information including keycode and expiration date for a given License Id and at a location specified by an Endpoint Id
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Get License) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Get License) for the next generation Ecommerce API functionality.")]
        Task<GetLicenseByLicenseIdResponse> GetLicenseByLicenseIdAsync(GetLicenseByLicenseIdRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Change license information as a way of changing the number of seats or days available on a trial. Can also unlock if locked.
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Create Cart) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Create Cart) for the next generation Ecommerce API functionality.")]
        Task<UpdateLicenseByLicenseIdResponse> UpdateLicenseByLicenseIdAsync(UpdateLicenseByLicenseIdRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Cancel a license for a given Cancel ID.
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Cancel Product) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Cancel Product) for the next generation Ecommerce API functionality.")]
        Task<DeleteLicenseByLicenseIdResponse> DeleteLicenseByLicenseIdAsync(DeleteLicenseByLicenseIdRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Obtain license information including Keycode and expiration date for a given Keycode and at a location specified by an Endpoint Id
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Get License) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Get License) for the next generation Ecommerce API functionality.")]
        Task<GetLicenseByKeycodeResponse> GetLicenseByKeycodeAsync(GetLicenseByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Change license information as a way of changing the number of seats or days available on a trial. Can also unlock if locked.
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Create Cart) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Create Cart) for the next generation Ecommerce API functionality.")]
        Task<UpdateLicenseByKeycodeResponse> UpdateLicenseByKeycodeAsync(UpdateLicenseByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Cancel a license for a given Keycode.
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Cancel Product) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Cancel Product) for the next generation Ecommerce API functionality.")]
        Task<DeleteLicenseByKeycodeResponse> DeleteLicenseByKeycodeAsync(DeleteLicenseByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Obtain child licenses for a given base license Keycode
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Get Child Licenses) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Get Child Licenses) for the next generation Ecommerce API functionality.")]
        Task<GetChildLicensesByKeycodeResponse> GetChildLicensesByKeycodeAsync(GetChildLicensesByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Create one or more licenses.
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Create Cart) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Create Cart) for the next generation Ecommerce API functionality.")]
        Task<CreateLicensesResponse> CreateLicensesAsync(CreateLicensesRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Create one or more trial licenses. Depending on contract settings, creation may be limited to a certain number of trials per site/year.
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Create Trial) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Create Trial) for the next generation Ecommerce API functionality.")]
        Task<CreateTrialLicensesResponse> CreateTrialLicensesAsync(CreateTrialLicensesRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Add one or more trial modules using a keycode.
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Add Trial Module) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Add Trial Module) for the next generation Ecommerce API functionality.")]
        Task<AddTrialModuleByKeycodeResponse> AddTrialModuleByKeycodeAsync(AddTrialModuleByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Add one or more trial modules using a license id.
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Add Trial Module) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Add Trial Module) for the next generation Ecommerce API functionality.")]
        Task<AddTrialModuleByLicenseIdResponse> AddTrialModuleByLicenseIdAsync(AddTrialModuleByLicenseIdRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Delete one or more Trial Modules from a site, using a keycode
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Cancel Product) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Cancel Product) for the next generation Ecommerce API functionality.")]
        Task<DeleteModuleByKeycodeResponse> DeleteModuleByKeycodeAsync(DeleteModuleByKeycodeRequest request, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Delete one or more Trial Modules from a site, using a license id.
        /// </summary>
        /// DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020.
        /// At that time this API will no longer be available.  Please see ECom.Shop (e.g. Cancel Product) for the next
        /// generation Ecommerce API functionality.
        [Obsolete("DEPRECATED: APIs under the ECom.Licenses scope are scheduled for End of Life effective December 1, 2020. At that time this API will no longer be available. Please see ECom.Shop (e.g. Cancel Product) for the next generation Ecommerce API functionality.")]
        Task<DeleteModuleByLicenseIdResponse> DeleteModuleByLicenseIdAsync(DeleteModuleByLicenseIdRequest request, CancellationToken cancellationToken = default(CancellationToken));
    }
}
