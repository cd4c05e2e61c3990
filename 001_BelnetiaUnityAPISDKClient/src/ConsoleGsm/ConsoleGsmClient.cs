/*
 * Maps each console GSM operation onto one HTTP call against a relative path under
 * api/console/gsm/{gsmKey} and returns the typed response produced by the shared SDK client. Every
 * method runs the same steps in the same order: reject a null request with ArgumentNullException,
 * call the request's ValidateModel, put the request's key fields into the path template with
 * string.Replace, wrap the path in a UnityAPIRequestUri, add any optional query parameters, then
 * await one of the SDK client's Execute Get, Post, Put or Delete methods. POST and PUT calls send
 * the request object itself as the body, while GET and DELETE calls carry only the path and query.
 * The class declares no fields; all transport goes through the SDKClient member it inherits from
 * UnityAPIServiceClient, and the constructor hands that base class the IUnityAPISDKClient it
 * receives.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm
{
    /// <summary>
    /// Implements IConsoleGsmClient as a thin routing layer. No instance fields are declared here,
    /// so concurrent calls on one instance share nothing in this class beyond what the base class
    /// holds. Each public method maps one request type to exactly one route and one HTTP verb.
    /// </summary>
    public class ConsoleGsmClient : UnityAPIServiceClient, IConsoleGsmClient
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create an instance. The SDK client
        /// passes straight to the base constructor, and nothing else runs here.
        /// </summary>
        internal ConsoleGsmClient(IUnityAPISDKClient sdkClient) : base(sdkClient){}

        /// <summary>
        /// Reads a single GSM's details with a GET. Only GsmKey shapes the path, so GsmKey "abc"
        /// gives "api/console/gsm/abc", and no query parameters are added.
        /// </summary>
        public async Task<GetGsmDetailsResponse> GetGsmDetailsAsync(GetGsmDetailsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The null check comes first so that a missing request fails with a clear argument
            // error. Without it, the later read of request.GsmKey would fail with a
            // NullReferenceException instead.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // Validation runs before the path is built, so any exception it raises stops the call
            // before anything is sent to the SDK client. Every method below keeps this same order.
            request.ValidateModel();

            // string.Replace inserts GsmKey exactly as given. A null key (mapped to "") and an
            // empty key give the same result: the placeholder disappears and the path becomes
            // "api/console/gsm/", which addresses no particular GSM.
            var url = "api/console/gsm/{gsmKey}".Replace("{gsmKey}", request.GsmKey ?? "");

            // The path stays relative, with no leading slash. This UnityAPIRequestUri instance is
            // the object that later methods attach query parameters to before handing it to the
            // SDK client.
            var finalUrl = new UnityAPIRequestUri(url);
            // Every call in this class passes true as the same flag, together with the caller's
            // token. ConfigureAwait(false) lets the continuation resume without the caller's
            // synchronization context, which avoids deadlocks for callers that block on the
            // returned task.
            return await SDKClient.ExecuteGetRequestAsync<GetGsmDetailsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Looks up a site by its keycode instead of by SiteId, using a GET. With GsmKey "g1" and
        /// SiteKeycode "K-9", the path becomes "api/console/gsm/g1/lookupsite/K-9".
        /// </summary>
        public async Task<LookupSiteResponse> LookupSiteAsync(LookupSiteRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            // The placeholders are replaced one after another in call order. Each Replace rewrites
            // every occurrence of its placeholder, but each placeholder appears only once in this
            // template.
            var url = "api/console/gsm/{gsmKey}/lookupsite/{siteKeycode}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteKeycode}", request.SiteKeycode ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<LookupSiteResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches the GSM-level web console URL with a GET. GsmKey is the only input that affects
        /// the path, and nothing is added to the query.
        /// </summary>
        public async Task<GetGsmConsoleUrlResponse> GetGsmConsoleUrlAsync(GetGsmConsoleUrlRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/webconsoleurl".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetGsmConsoleUrlResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches the web console URL for one site of a GSM with a GET. For GsmKey "g1" and SiteId
        /// "42", the path is "api/console/gsm/g1/sites/42/webconsoleurl". A null SiteId leaves
        /// "sites//webconsoleurl" in the path.
        /// </summary>
        public async Task<GetSiteConsoleUrlResponse> GetSiteConsoleUrlAsync(GetSiteConsoleUrlRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/webconsoleurl".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSiteConsoleUrlResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists the sites under a GSM with a GET on the sites collection. CreateSiteAsync builds
        /// the identical path, so only the HTTP verb and the presence of a body separate listing
        /// from creating.
        /// </summary>
        public async Task<GetSitesResponse> GetSitesAsync(GetSitesRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSitesResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a site by POSTing to the same collection path that GetSitesAsync reads.
        /// </summary>
        public async Task<CreateSiteResponse> CreateSiteAsync(CreateSiteRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // The first type argument sets the body type and the second sets the response type.
            // The request instance is both the source of the path's GsmKey and the body that is
            // sent.
            return await SDKClient.ExecutePostRequestAsync<CreateSiteRequest, CreateSiteResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one site with a GET. For GsmKey "g1" and SiteId "42", the path is
        /// "api/console/gsm/g1/sites/42". A null SiteId yields "api/console/gsm/g1/sites/", which
        /// is the list path from GetSitesAsync with a trailing slash.
        /// </summary>
        public async Task<GetSiteResponse> GetSiteAsync(GetSiteRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSiteResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates a site with a PUT on the same path GetSiteAsync reads. The whole request object
        /// goes as the body.
        /// </summary>
        public async Task<EditSiteResponse> EditSiteAsync(EditSiteRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePutRequestAsync<EditSiteRequest, EditSiteResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Deactivates a site through a POST to its deactivate sub-route, with the request object
        /// as body. No state is checked on this side before sending.
        /// </summary>
        public async Task<DeactivateSiteResponse> DeactivateSiteAsync(DeactivateSiteRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/deactivate".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<DeactivateSiteRequest, DeactivateSiteResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Suspends a site through a POST to its suspend sub-route. Path building matches
        /// DeactivateSiteAsync; only the final segment differs.
        /// </summary>
        public async Task<SuspendSiteResponse> SuspendSiteAsync(SuspendSiteRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/suspend".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<SuspendSiteRequest, SuspendSiteResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Resumes a site through a POST to its resume sub-route. Suspend and resume are separate
        /// calls, and this class does not look at the site's current state before either one.
        /// </summary>
        public async Task<ResumeSiteResponse> ResumeSiteAsync(ResumeSiteRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/resume".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<ResumeSiteRequest, ResumeSiteResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a POST to the site's converttrial sub-route, with the request object as body.
        /// GsmKey and SiteId choose the site, and everything else travels in the body.
        /// </summary>
        public async Task<ConvertSiteTrialResponse> ConvertSiteTrialAsync(ConvertSiteTrialRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/converttrial".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<ConvertSiteTrialRequest, ConvertSiteTrialResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists the administrators of a GSM with a GET. AddGsmAdminAsync posts to this same path.
        /// </summary>
        public async Task<GetGsmAdminsResponse> GetGsmAdminsAsync(GetGsmAdminsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/admins".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetGsmAdminsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Adds a GSM administrator by POSTing the request to the admins collection path that
        /// GetGsmAdminsAsync reads.
        /// </summary>
        public async Task<AddGsmAdminResponse> AddGsmAdminAsync(AddGsmAdminRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/admins".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<AddGsmAdminRequest, AddGsmAdminResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one GSM administrator with a GET. For GsmKey "g1" and UserId "u7", the path is
        /// "api/console/gsm/g1/admins/u7". EditGsmAdminAsync and RemoveGsmAdminAsync build the same
        /// path and differ only in verb.
        /// </summary>
        public async Task<GetGsmAdminResponse> GetGsmAdminAsync(GetGsmAdminRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/admins/{userId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{userId}", request.UserId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetGsmAdminResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates a GSM administrator with a PUT, sending the request object as body on the same
        /// path GetGsmAdminAsync reads.
        /// </summary>
        public async Task<EditGsmAdminResponse> EditGsmAdminAsync(EditGsmAdminRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/admins/{userId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{userId}", request.UserId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePutRequestAsync<EditGsmAdminRequest, EditGsmAdminResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Removes a GSM administrator with a DELETE. Only GsmKey and UserId reach the server: the
        /// DELETE call takes no body, so any other properties on the request are not sent.
        /// </summary>
        public async Task<RemoveGsmAdminResponse> RemoveGsmAdminAsync(RemoveGsmAdminRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/admins/{userId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{userId}", request.UserId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteDeleteRequestAsync<RemoveGsmAdminResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists the administrators of one site with a GET on the site's admins collection.
        /// </summary>
        public async Task<GetSiteAdminsResponse> GetSiteAdminsAsync(GetSiteAdminsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/admins".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSiteAdminsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Adds a site administrator by POSTing to the site's admins collection path.
        /// </summary>
        public async Task<AddSiteAdminResponse> AddSiteAdminAsync(AddSiteAdminRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/admins".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<AddSiteAdminRequest, AddSiteAdminResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Uses a PUT on the same collection path that AddSiteAdminAsync POSTs to, so the verb
        /// alone decides which server operation runs. The request object is the body.
        /// </summary>
        public async Task<SetSiteAdminsResponse> SetSiteAdminsAsync(SetSiteAdminsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/admins".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePutRequestAsync<SetSiteAdminsRequest, SetSiteAdminsResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one site administrator with a GET. For "g1", "42" and "u7", the path becomes
        /// "api/console/gsm/g1/sites/42/admins/u7".
        /// </summary>
        public async Task<GetSiteAdminResponse> GetSiteAdminAsync(GetSiteAdminRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            // Three Replace calls run in order: gsmKey, then siteId, then userId. Each null value
            // turns its segment empty, leaving a double slash in the middle or a trailing slash at
            // the end.
            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/admins/{userId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{userId}", request.UserId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSiteAdminResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates a site administrator with a PUT on the same three-key path that
        /// GetSiteAdminAsync reads.
        /// </summary>
        public async Task<EditSiteAdminResponse> EditSiteAdminAsync(EditSiteAdminRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/admins/{userId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{userId}", request.UserId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePutRequestAsync<EditSiteAdminRequest, EditSiteAdminResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Removes a site administrator with a DELETE. Only the three path keys are sent, because
        /// the request carries no body.
        /// </summary>
        public async Task<RemoveSiteAdminResponse> RemoveSiteAdminAsync(RemoveSiteAdminRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/admins/{userId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{userId}", request.UserId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteDeleteRequestAsync<RemoveSiteAdminResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists the GSM-level policies with a GET. No filters or paging are added to the query.
        /// </summary>
        public async Task<GetGsmPoliciesResponse> GetGsmPoliciesAsync(GetGsmPoliciesRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/policies".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetGsmPoliciesResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one GSM-level policy with a GET. For GsmKey "g1" and PolicyId "p3", the path is
        /// "api/console/gsm/g1/policies/p3".
        /// </summary>
        public async Task<GetGsmPolicyResponse> GetGsmPolicyAsync(GetGsmPolicyRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/policies/{policyId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{policyId}", request.PolicyId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetGsmPolicyResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists the policies visible to one site with a GET on the site's policies collection.
        /// </summary>
        public async Task<GetSitePoliciesResponse> GetSitePoliciesAsync(GetSitePoliciesRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/policies".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSitePoliciesResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one policy in a site's scope with a GET. Path keys are filled in the order gsmKey,
        /// siteId, policyId.
        /// </summary>
        public async Task<GetSitePolicyResponse> GetSitePolicyAsync(GetSitePolicyRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/policies/{policyId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{policyId}", request.PolicyId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSitePolicyResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists a site's groups with a GET. CreateSiteGroupAsync posts to the same path.
        /// </summary>
        public async Task<GetSiteGroupsResponse> GetSiteGroupsAsync(GetSiteGroupsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSiteGroupsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a group under a site by POSTing the request to the site's groups collection.
        /// </summary>
        public async Task<CreateSiteGroupResponse> CreateSiteGroupAsync(CreateSiteGroupRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<CreateSiteGroupRequest, CreateSiteGroupResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one site group with a GET. For "g1", "42" and "7", the path is
        /// "api/console/gsm/g1/sites/42/groups/7".
        /// </summary>
        public async Task<GetSiteGroupResponse> GetSiteGroupAsync(GetSiteGroupRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups/{groupId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{groupId}", request.GroupId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSiteGroupResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates a site group with a PUT on the path GetSiteGroupAsync reads, sending the request
        /// object as the body.
        /// </summary>
        public async Task<EditSiteGroupResponse> EditSiteGroupAsync(EditSiteGroupRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups/{groupId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{groupId}", request.GroupId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePutRequestAsync<EditSiteGroupRequest, EditSiteGroupResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes a site group with a DELETE. NewGroupId is optional and is the only value in this
        /// method that goes into the query.
        /// </summary>
        public async Task<DeleteSiteGroupResponse> DeleteSiteGroupAsync(DeleteSiteGroupRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups/{groupId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{groupId}", request.GroupId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Null, empty or whitespace-only NewGroupId adds nothing, so the DELETE goes out with
            // the bare group path. For NewGroupId "8", the path
            // "api/console/gsm/g1/sites/42/groups/7" also gets a newGroupId parameter with value
            // 8.
            if (!string.IsNullOrWhiteSpace(request.NewGroupId))
            {
                finalUrl.AddParameterUrlEncoded("newGroupId", request.NewGroupId);
            }

            return await SDKClient.ExecuteDeleteRequestAsync<DeleteSiteGroupResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists a site's endpoints with a GET. The path takes only GsmKey and SiteId, and up to
        /// seven optional filters, sort and paging values are added to the query.
        /// </summary>
        public async Task<GetSiteEndpointsResponse> GetSiteEndpointsAsync(GetSiteEndpointsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/endpoints".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Each string filter is left out when IsNullOrWhiteSpace is true, so a value of " " is
            // treated the same as no filter rather than being sent as a space.
            if (!string.IsNullOrWhiteSpace(request.Type))
            {
                finalUrl.AddParameterUrlEncoded("type", request.Type);
            }

            // Type, HostName and MachineId are independent: any mix of them can be set, and each
            // one adds its own parameter.
            if (!string.IsNullOrWhiteSpace(request.HostName))
            {
                finalUrl.AddParameterUrlEncoded("hostName", request.HostName);
            }

            if (!string.IsNullOrWhiteSpace(request.MachineId))
            {
                finalUrl.AddParameterUrlEncoded("machineId", request.MachineId);
            }

            // Order and OrderDirection are checked separately, so a direction can be sent without
            // a sort field and the other way round. This class does not pair them.
            if (!string.IsNullOrWhiteSpace(request.Order))
            {
                finalUrl.AddParameterUrlEncoded("order", request.Order);
            }

            if (!string.IsNullOrWhiteSpace(request.OrderDirection))
            {
                finalUrl.AddParameterUrlEncoded("orderDirection", request.OrderDirection);
            }

            // Nullable numbers are checked with HasValue, so a PageSize of 0 is still added and
            // only null leaves it out. The nullable itself, not its .Value, is passed to
            // AddParameterUrlEncoded.
            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            // Parameters are added in the order of these blocks. With Type "PC", PageSize 50 and
            // PageNr 2 and nothing else set, three are added: type, pageSize, then pageNr.
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteEndpointsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a PUT to the site's endpoints collection path, the same path GetSiteEndpointsAsync
        /// reads with a GET. The request object is the body, and no query parameters are added.
        /// </summary>
        public async Task<SetSiteEndpointsGroupResponse> SetSiteEndpointsGroupAsync(SetSiteEndpointsGroupRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/endpoints".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePutRequestAsync<SetSiteEndpointsGroupRequest, SetSiteEndpointsGroupResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one endpoint of a site with a GET. For "g1", "42" and "e5", the path is
        /// "api/console/gsm/g1/sites/42/endpoints/e5".
        /// </summary>
        public async Task<GetSiteEndpointResponse> GetSiteEndpointAsync(GetSiteEndpointRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/endpoints/{endpointId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{endpointId}", request.EndpointId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSiteEndpointResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists the endpoints inside one site group with a GET. Only sort and paging values are
        /// offered here; the type, host name and machine filters of GetSiteEndpointsAsync are not
        /// built.
        /// </summary>
        public async Task<GetSiteGroupEndpointsResponse> GetSiteGroupEndpointsAsync(GetSiteGroupEndpointsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups/{groupId}/endpoints".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{groupId}", request.GroupId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // The sort field and direction follow the same whitespace rule as the other string
            // filters, and each is added independently.
            if (!string.IsNullOrWhiteSpace(request.Order))
            {
                finalUrl.AddParameterUrlEncoded("order", request.Order);
            }

            if (!string.IsNullOrWhiteSpace(request.OrderDirection))
            {
                finalUrl.AddParameterUrlEncoded("orderDirection", request.OrderDirection);
            }

            // Paging values are added only when set. A PageNr of 0 is still sent, because HasValue
            // is true for it.
            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteGroupEndpointsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Sets the policy for a site's endpoints with a PUT on the literal "endpoints/policy"
        /// sub-route. Which endpoints and which policy are chosen travels in the request body.
        /// </summary>
        public async Task<SetSiteEndpointsPolicyResponse> SetSiteEndpointsPolicyAsync(SetSiteEndpointsPolicyRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/endpoints/policy".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePutRequestAsync<SetSiteEndpointsPolicyRequest, SetSiteEndpointsPolicyResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Sets the policy for the endpoints of one site group with a PUT. The group's path is
        /// built from three keys, and the policy details go in the body.
        /// </summary>
        public async Task<SetSiteGroupPolicyResponse> SetSiteGroupPolicyAsync(SetSiteGroupPolicyRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups/{groupId}/endpoints/policy".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{groupId}", request.GroupId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePutRequestAsync<SetSiteGroupPolicyRequest, SetSiteGroupPolicyResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// POSTs to the site's "endpoints/reactivate" sub-route, with the request object as body.
        /// Only GsmKey and SiteId shape the path.
        /// </summary>
        public async Task<ReactivateSiteEndpointsResponse> ReactivateSiteEndpointsAsync(ReactivateSiteEndpointsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/endpoints/reactivate".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<ReactivateSiteEndpointsRequest, ReactivateSiteEndpointsResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// POSTs to the site's "endpoints/deactivate" sub-route. Its path building is the same as
        /// ReactivateSiteEndpointsAsync apart from the last segment.
        /// </summary>
        public async Task<DeactivateSiteEndpointsResponse> DeactivateSiteEndpointsAsync(DeactivateSiteEndpointsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/endpoints/deactivate".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<DeactivateSiteEndpointsRequest, DeactivateSiteEndpointsResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// POSTs to the "endpoints/deactivate" sub-route under one site group, so the path gets a
        /// third key, GroupId, before the body is sent.
        /// </summary>
        public async Task<DeactivateSiteGroupEndpointsResponse> DeactivateSiteGroupEndpointsAsync(DeactivateSiteGroupEndpointsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups/{groupId}/endpoints/deactivate".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{groupId}", request.GroupId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<DeactivateSiteGroupEndpointsRequest, DeactivateSiteGroupEndpointsResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists commands across a whole site with a GET. Unlike GetSiteEndpointCommandsAsync,
        /// which puts the endpoint in the path, this method can narrow to one endpoint only through
        /// an optional endpointId query parameter.
        /// </summary>
        public async Task<GetSiteCommandsResponse> GetSiteCommandsAsync(GetSiteCommandsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/commands".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // A blank EndpointId means no endpoint filter, so commands for every endpoint in the
            // site are requested.
            if (!string.IsNullOrWhiteSpace(request.EndpointId))
            {
                finalUrl.AddParameterUrlEncoded("endpointId", request.EndpointId);
            }

            if (!string.IsNullOrWhiteSpace(request.Command))
            {
                finalUrl.AddParameterUrlEncoded("command", request.Command);
            }

            // Command and CommandState are separate filters; either, both or neither can be given.
            if (!string.IsNullOrWhiteSpace(request.CommandState))
            {
                finalUrl.AddParameterUrlEncoded("commandState", request.CommandState);
            }

            // StartDate and EndDate are checked separately, so a range can be open at either end.
            // This method does not compare the two values.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            if (!string.IsNullOrWhiteSpace(request.Order))
            {
                finalUrl.AddParameterUrlEncoded("order", request.Order);
            }

            // Sort values follow the date filters in the query; the order of parameters follows
            // the order of these blocks.
            if (!string.IsNullOrWhiteSpace(request.OrderDirection))
            {
                finalUrl.AddParameterUrlEncoded("orderDirection", request.OrderDirection);
            }

            // PageSize and PageNr are optional. Leaving both null sends neither, and each is added
            // on its own when set.
            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteCommandsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists commands for one site group with a GET. It takes the same filters as
        /// GetSiteCommandsAsync except endpointId, since the group is chosen in the path.
        /// </summary>
        public async Task<GetSiteGroupCommandsResponse> GetSiteGroupCommandsAsync(GetSiteGroupCommandsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups/{groupId}/commands".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{groupId}", request.GroupId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // A blank Command adds no command filter.
            if (!string.IsNullOrWhiteSpace(request.Command))
            {
                finalUrl.AddParameterUrlEncoded("command", request.Command);
            }

            if (!string.IsNullOrWhiteSpace(request.CommandState))
            {
                finalUrl.AddParameterUrlEncoded("commandState", request.CommandState);
            }

            // Dates go in only when set; a value of default(DateTime) still counts as set, because
            // only HasValue is tested.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            if (!string.IsNullOrWhiteSpace(request.Order))
            {
                finalUrl.AddParameterUrlEncoded("order", request.Order);
            }

            if (!string.IsNullOrWhiteSpace(request.OrderDirection))
            {
                finalUrl.AddParameterUrlEncoded("orderDirection", request.OrderDirection);
            }

            // The paging block is the same as in the other list methods: PageSize first, then
            // PageNr.
            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteGroupCommandsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists commands for a single endpoint with a GET. The endpoint is a path segment here, so
        /// a null EndpointId leaves "endpoints//commands" in the path rather than dropping the
        /// filter.
        /// </summary>
        public async Task<GetSiteEndpointCommandsResponse> GetSiteEndpointCommandsAsync(GetSiteEndpointCommandsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/endpoints/{endpointId}/commands".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{endpointId}", request.EndpointId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // These filters match GetSiteGroupCommandsAsync exactly, just applied to a single
            // endpoint's path.
            if (!string.IsNullOrWhiteSpace(request.Command))
            {
                finalUrl.AddParameterUrlEncoded("command", request.Command);
            }

            if (!string.IsNullOrWhiteSpace(request.CommandState))
            {
                finalUrl.AddParameterUrlEncoded("commandState", request.CommandState);
            }

            // The date bounds are independent of each other; setting only EndDate asks for
            // everything up to that point as far as this code is concerned.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            if (!string.IsNullOrWhiteSpace(request.Order))
            {
                finalUrl.AddParameterUrlEncoded("order", request.Order);
            }

            if (!string.IsNullOrWhiteSpace(request.OrderDirection))
            {
                finalUrl.AddParameterUrlEncoded("orderDirection", request.OrderDirection);
            }

            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteEndpointCommandsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a command to endpoints of a site by POSTing to "endpoints/commands". Which
        /// endpoints receive it and what the command is are carried in the request body.
        /// </summary>
        public async Task<SendSiteEndpointsCommandResponse> SendSiteEndpointsCommandAsync(SendSiteEndpointsCommandRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/endpoints/commands".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<SendSiteEndpointsCommandRequest, SendSiteEndpointsCommandResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a command to the endpoints of one site group by POSTing to the group's
        /// "endpoints/commands" sub-route. The group is chosen by the path.
        /// </summary>
        public async Task<SendSiteGroupCommandResponse> SendSiteGroupCommandAsync(SendSiteGroupCommandRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups/{groupId}/endpoints/commands".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{groupId}", request.GroupId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<SendSiteGroupCommandRequest, SendSiteGroupCommandResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads a site's threat history with a GET. It takes optional date bounds, a ReturnedInfo
        /// selector and paging, but no sort parameters.
        /// </summary>
        public async Task<GetSiteThreatHistoryResponse> GetSiteThreatHistoryAsync(GetSiteThreatHistoryRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/threathistory".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Either date bound can be sent alone; the values themselves go unchanged to
            // AddParameterUrlEncoded.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            // ReturnedInfo is a free-form string here. Only null, empty or whitespace leaves it
            // out, and its content is not checked in this class.
            if (!string.IsNullOrWhiteSpace(request.ReturnedInfo))
            {
                finalUrl.AddParameterUrlEncoded("returnedInfo", request.ReturnedInfo);
            }

            // PageSize is added before PageNr, as in most of the list methods here.
            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteThreatHistoryResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one site group's threat history with a GET. The query parameters match
        /// GetSiteThreatHistoryAsync; only the path differs, by the groups/{groupId} segment.
        /// </summary>
        public async Task<GetSiteGroupThreatHistoryResponse> GetSiteGroupThreatHistoryAsync(GetSiteGroupThreatHistoryRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/groups/{groupId}/threathistory".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{groupId}", request.GroupId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // The date filters follow the same rules as the site-level threat history.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            // A blank ReturnedInfo adds no returnedInfo parameter.
            if (!string.IsNullOrWhiteSpace(request.ReturnedInfo))
            {
                finalUrl.AddParameterUrlEncoded("returnedInfo", request.ReturnedInfo);
            }

            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteGroupThreatHistoryResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one endpoint's threat history with a GET. Its query parameters match the
        /// site-level and group-level threat history methods, with the endpoint chosen through the
        /// path.
        /// </summary>
        public async Task<GetSiteEndpointThreatHistoryResponse> GetSiteEndpointThreatHistoryAsync(GetSiteEndpointThreatHistoryRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/endpoints/{endpointId}/threathistory".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{endpointId}", request.EndpointId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Date bounds are added only when present.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            if (!string.IsNullOrWhiteSpace(request.ReturnedInfo))
            {
                finalUrl.AddParameterUrlEncoded("returnedInfo", request.ReturnedInfo);
            }

            // Paging is optional. PageSize 25 with PageNr unset sends only pageSize.
            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteEndpointThreatHistoryResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches blocked-URL counts for a site with a GET. Two nullable flags and a date range
        /// are added as optional query parameters, and no paging is built.
        /// </summary>
        public async Task<GetSiteBlockedUrlsCountsResponse> GetSiteBlockedUrlsCountsAsync(GetSiteBlockedUrlsCountsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/blockedurls/counts".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // A nullable flag set to false still has a value, so includeDeactivated is sent as
            // false. Only null leaves the parameter out of the query.
            if (request.IncludeDeactivated.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("includeDeactivated", request.IncludeDeactivated);
            }
            // IncludeHidden follows the same three-way rule: true, false or not sent.
            if (request.IncludeHidden.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("includeHidden", request.IncludeHidden);
            }
            // Date bounds are handled the same way as everywhere else in this class.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteBlockedUrlsCountsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches blocked-URL rows for a site with a GET. It takes the same flags and dates as
        /// GetSiteBlockedUrlsCountsAsync, plus paging.
        /// </summary>
        public async Task<GetSiteBlockedUrlsDataResponse> GetSiteBlockedUrlsDataAsync(GetSiteBlockedUrlsDataRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/blockedurls/data".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            if (request.IncludeDeactivated.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("includeDeactivated", request.IncludeDeactivated);
            }
            if (request.IncludeHidden.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("includeHidden", request.IncludeHidden);
            }
            // In this method pageNr is added before pageSize, the reverse of the other list
            // methods, so the query string lists them in that order.
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }
            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            // The dates come last here, after the paging values.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteBlockedUrlsDataResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists the GSM's DNS protection categories with a GET. Only GsmKey shapes the path.
        /// </summary>
        public async Task<GetGsmDnspCategoriesResponse> GetGsmDnspCategoriesAsync(GetGsmDnspCategoriesRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/dnsp/categories".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetGsmDnspCategoriesResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists the GSM's DNS protection policies with a GET. No query parameters are added.
        /// </summary>
        public async Task<GetGsmDnspPoliciesResponse> GetGsmDnspPoliciesAsync(GetGsmDnspPoliciesRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/dnsp/policies".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetGsmDnspPoliciesResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one DNS protection policy with a GET. For GsmKey "g1" and PolicyId "d2", the path
        /// is "api/console/gsm/g1/dnsp/policies/d2".
        /// </summary>
        public async Task<GetGsmDnspPolicyResponse> GetGsmDnspPolicyAsync(GetGsmDnspPolicyRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/dnsp/policies/{policyId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{policyId}", request.PolicyId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetGsmDnspPolicyResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists a site's DNS protection policy mappings with a GET.
        /// CreateSiteDnspPolicyMappingAsync posts to the same path.
        /// </summary>
        public async Task<GetSiteDnspPolicyMappingsResponse> GetSiteDnspPolicyMappingsAsync(GetSiteDnspPolicyMappingsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/dnsp/mappings".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSiteDnspPolicyMappingsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a DNS protection policy mapping for a site by POSTing the request to the
        /// mappings collection.
        /// </summary>
        public async Task<CreateSiteDnspPolicyMappingResponse> CreateSiteDnspPolicyMappingAsync(CreateSiteDnspPolicyMappingRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/dnsp/mappings".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePostRequestAsync<CreateSiteDnspPolicyMappingRequest, CreateSiteDnspPolicyMappingResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads one mapping with a GET. The path is filled with gsmKey, siteId and mappingId, in
        /// that order.
        /// </summary>
        public async Task<GetSiteDnspPolicyMappingResponse> GetSiteDnspPolicyMappingAsync(GetSiteDnspPolicyMappingRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/dnsp/mappings/{mappingId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{mappingId}", request.MappingId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetSiteDnspPolicyMappingResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates a mapping with a PUT on the path GetSiteDnspPolicyMappingAsync reads, with the
        /// request object as body.
        /// </summary>
        public async Task<EditSiteDnspPolicyMappingResponse> EditSiteDnspPolicyMappingAsync(EditSiteDnspPolicyMappingRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/dnsp/mappings/{mappingId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{mappingId}", request.MappingId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecutePutRequestAsync<EditSiteDnspPolicyMappingRequest, EditSiteDnspPolicyMappingResponse>(finalUrl, request, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes a mapping with a DELETE. Only the three path keys reach the server, since no
        /// body is sent.
        /// </summary>
        public async Task<DeleteSiteDnspPolicyMappingResponse> DeleteSiteDnspPolicyMappingAsync(DeleteSiteDnspPolicyMappingRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/dnsp/mappings/{mappingId}".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "").Replace("{mappingId}", request.MappingId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteDeleteRequestAsync<DeleteSiteDnspPolicyMappingResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists the GSM's DNS protection block reasons with a GET. No query parameters are added.
        /// </summary>
        public async Task<GetGsmDnspBlockReasonsResponse> GetGsmDnspBlockReasonsAsync(GetGsmDnspBlockReasonsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/dnsp/blockreasons".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            return await SDKClient.ExecuteGetRequestAsync<GetGsmDnspBlockReasonsResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads a site's blocked DNS traffic with a GET. Dates and paging are optional, and there
        /// are no category or sort filters.
        /// </summary>
        public async Task<GetSiteDnspBlockedTrafficResponse> GetSiteDnspBlockedTrafficAsync(GetSiteDnspBlockedTrafficRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/dnsp/blockedtraffic".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Each date bound is added only when it has a value.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            // Paging values are added only when set, PageSize before PageNr.
            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteDnspBlockedTrafficResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads a site's DNS traffic grouped by category with a GET. Categories is always added to
        /// the query; dates and paging are optional.
        /// </summary>
        public async Task<GetSiteDnspTrafficByCategoryResponse> GetSiteDnspTrafficByCategoryAsync(GetSiteDnspTrafficByCategoryRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/dnsp/trafficbycategory".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Unlike every other string parameter in this class, Categories is added with no
            // IsNullOrWhiteSpace test. It reaches AddParameterUrlEncoded even when null or empty,
            // and how it is handled then is up to that method.
            finalUrl.AddParameterUrlEncoded("categories", request.Categories);

            // The date and paging blocks that follow behave like the ones in
            // GetSiteDnspBlockedTrafficAsync.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            if (request.PageSize.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageSize", request.PageSize);
            }
            if (request.PageNr.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("pageNr", request.PageNr);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteDnspTrafficByCategoryResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the GSM-wide DNS traffic summary with a GET. Only an optional date range is added.
        /// </summary>
        public async Task<GetGsmDnspTrafficSummaryResponse> GetGsmDnspTrafficSummaryAsync(GetGsmDnspTrafficSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/dnsp/trafficsummary".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Leaving both dates null sends the bare path with no query at all.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetGsmDnspTrafficSummaryResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the DNS traffic summary for one site with a GET. Its query building is the same as
        /// the GSM-wide version.
        /// </summary>
        public async Task<GetSiteDnspTrafficSummaryResponse> GetSiteDnspTrafficSummaryAsync(GetSiteDnspTrafficSummaryRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/dnsp/trafficsummary".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Either bound can be omitted on its own.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteDnspTrafficSummaryResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the GSM-wide category report under "dnsp/trafficsummary/categoryreport" with a
        /// GET. It takes optional dates only.
        /// </summary>
        public async Task<GetGsmDnspTrafficCategoryReportResponse> GetGsmDnspTrafficCategoryReportAsync(GetGsmDnspTrafficCategoryReportRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/dnsp/trafficsummary/categoryreport".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Date bounds are added only when present.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetGsmDnspTrafficCategoryReportResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the category report for one site with a GET. It is the site-scoped counterpart of
        /// GetGsmDnspTrafficCategoryReportAsync, with the same optional dates.
        /// </summary>
        public async Task<GetSiteDnspTrafficCategoryReportResponse> GetSiteDnspTrafficCategoryReportAsync(GetSiteDnspTrafficCategoryReportRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/dnsp/trafficsummary/categoryreport".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Both bounds are optional and checked separately.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteDnspTrafficCategoryReportResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the GSM-wide category-by-user report with a GET. Optional dates are followed by an
        /// optional categories value.
        /// </summary>
        public async Task<GetGsmDnspTrafficCategoryUserReportResponse> GetGsmDnspTrafficCategoryUserReportAsync(GetGsmDnspTrafficCategoryUserReportRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/dnsp/trafficsummary/categoryuserreport".Replace("{gsmKey}", request.GsmKey ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            // Here Categories is optional, unlike in GetSiteDnspTrafficByCategoryAsync. A blank
            // value leaves it out, so only the dates (if any) are sent.
            if (!string.IsNullOrWhiteSpace(request.Categories))
            {
                finalUrl.AddParameterUrlEncoded("categories", request.Categories);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetGsmDnspTrafficCategoryUserReportResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the category-by-user report for one site with a GET. Its parameters match the
        /// GSM-wide version.
        /// </summary>
        public async Task<GetSiteDnspTrafficCategoryUserReportResponse> GetSiteDnspTrafficCategoryUserReportAsync(GetSiteDnspTrafficCategoryUserReportRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/dnsp/trafficsummary/categoryuserreport".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // The date bounds are added before categories, so they come first in the query.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            // A blank Categories string leaves the filter off the query.
            if (!string.IsNullOrWhiteSpace(request.Categories))
            {
                finalUrl.AddParameterUrlEncoded("categories", request.Categories);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteDnspTrafficCategoryUserReportResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads a site's phishing campaign activity from the wsat campaigns route with a GET. Only
        /// an optional date range is added.
        /// </summary>
        public async Task<GetSiteWsatPhishingCampaignsActivityResponse> GetSiteWsatPhishingCampaignsActivityAsync(GetSiteWsatPhishingCampaignsActivityRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/wsat/campaigns/phishing/activity".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Dates are added only when they have a value, so with both unset the bare path is
            // requested.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteWsatPhishingCampaignsActivityResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads a site's training campaign activity with a GET. It is built the same way as the
        /// phishing variant apart from the "training" path segment.
        /// </summary>
        public async Task<GetSiteWsatTrainingCampaignsActivityResponse> GetSiteWsatTrainingCampaignsActivityAsync(GetSiteWsatTrainingCampaignsActivityRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.ValidateModel();

            var url = "api/console/gsm/{gsmKey}/sites/{siteId}/wsat/campaigns/training/activity".Replace("{gsmKey}", request.GsmKey ?? "").Replace("{siteId}", request.SiteId ?? "");

            var finalUrl = new UnityAPIRequestUri(url);
            // Either date bound can be given alone; neither is compared with the other here.
            if (request.StartDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("startDate", request.StartDate);
            }
            if (request.EndDate.HasValue)
            {
                finalUrl.AddParameterUrlEncoded("endDate", request.EndDate);
            }

            return await SDKClient.ExecuteGetRequestAsync<GetSiteWsatTrainingCampaignsActivityResponse>(finalUrl, true, cancellationToken).ConfigureAwait(false);
        }
    }
}
