/*
 * Declares the asynchronous contract for a client of the ConsoleGsm operations, with one method
 * per operation. Each method takes a request model from ConsoleGsm.Models and returns a Task of
 * the response model named for the same operation. Every method also takes an optional
 * CancellationToken that defaults to default, which is CancellationToken.None, so callers may
 * leave it out. Nothing in these signatures fixes an order between calls; any such order rests
 * with callers and implementations.
 */
using System.Threading.Tasks;
using System.Threading;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm
{
    /// <summary>
    /// Extends IUnityAPIServiceClient, so an implementation must meet that base contract as well as
    /// every member below. A reference of this type can be passed wherever the base interface is
    /// expected.
    /// </summary>
    public interface IConsoleGsmClient : IUnityAPIServiceClient
    {
        /// <summary>
        /// Every member follows one naming pattern: the request type is the method name without
        /// Async plus Request, and the response type is the same name plus Response. Adding an
        /// operation means adding both model types and a member here, and that breaks every
        /// existing implementer until it supplies the new member.
        /// </summary>
        Task<GetGsmDetailsResponse> GetGsmDetailsAsync(GetGsmDetailsRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// LookupSiteAsync and GetSiteAsync take different request types, so a request built for
        /// one cannot be passed to the other without a compile error.
        /// </summary>
        Task<LookupSiteResponse> LookupSiteAsync(LookupSiteRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// The console URL operations come in a Gsm-prefixed and a Site-prefixed member, each with
        /// its own request type. The same Gsm/Site split repeats below for admins, policies and
        /// several Dnsp reports.
        /// </summary>
        Task<GetGsmConsoleUrlResponse> GetGsmConsoleUrlAsync(GetGsmConsoleUrlRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteConsoleUrlResponse> GetSiteConsoleUrlAsync(GetSiteConsoleUrlRequest request, CancellationToken cancellationToken = default);

        Task<GetSitesResponse> GetSitesAsync(GetSitesRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// From CreateSiteAsync through ConvertSiteTrialAsync, each change to a site is its own
        /// member with its own request and response types, not one shared update call. A caller
        /// therefore awaits and handles each outcome as a distinct type.
        /// </summary>
        Task<CreateSiteResponse> CreateSiteAsync(CreateSiteRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteResponse> GetSiteAsync(GetSiteRequest request, CancellationToken cancellationToken = default);

        Task<EditSiteResponse> EditSiteAsync(EditSiteRequest request, CancellationToken cancellationToken = default);

        Task<DeactivateSiteResponse> DeactivateSiteAsync(DeactivateSiteRequest request, CancellationToken cancellationToken = default);

        Task<SuspendSiteResponse> SuspendSiteAsync(SuspendSiteRequest request, CancellationToken cancellationToken = default);

        Task<ResumeSiteResponse> ResumeSiteAsync(ResumeSiteRequest request, CancellationToken cancellationToken = default);

        Task<ConvertSiteTrialResponse> ConvertSiteTrialAsync(ConvertSiteTrialRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gsm admins are listed, added, fetched, edited and removed through five separate members.
        /// The site admin members further down mirror this set and add one more.
        /// </summary>
        Task<GetGsmAdminsResponse> GetGsmAdminsAsync(GetGsmAdminsRequest request, CancellationToken cancellationToken = default);

        Task<AddGsmAdminResponse> AddGsmAdminAsync(AddGsmAdminRequest request, CancellationToken cancellationToken = default);

        Task<GetGsmAdminResponse> GetGsmAdminAsync(GetGsmAdminRequest request, CancellationToken cancellationToken = default);

        Task<EditGsmAdminResponse> EditGsmAdminAsync(EditGsmAdminRequest request, CancellationToken cancellationToken = default);

        Task<RemoveGsmAdminResponse> RemoveGsmAdminAsync(RemoveGsmAdminRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteAdminsResponse> GetSiteAdminsAsync(GetSiteAdminsRequest request, CancellationToken cancellationToken = default);

        Task<AddSiteAdminResponse> AddSiteAdminAsync(AddSiteAdminRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// SetSiteAdminsAsync is declared alongside AddSiteAdminAsync, and the two take different
        /// request types. Implementers must provide both; neither signature is defined in terms of
        /// the other.
        /// </summary>
        Task<SetSiteAdminsResponse> SetSiteAdminsAsync(SetSiteAdminsRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteAdminResponse> GetSiteAdminAsync(GetSiteAdminRequest request, CancellationToken cancellationToken = default);

        Task<EditSiteAdminResponse> EditSiteAdminAsync(EditSiteAdminRequest request, CancellationToken cancellationToken = default);

        Task<RemoveSiteAdminResponse> RemoveSiteAdminAsync(RemoveSiteAdminRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Only Get members are declared for Gsm and Site policies. Nothing in this interface
        /// creates, edits or deletes them.
        /// </summary>
        Task<GetGsmPoliciesResponse> GetGsmPoliciesAsync(GetGsmPoliciesRequest request, CancellationToken cancellationToken = default);

        Task<GetGsmPolicyResponse> GetGsmPolicyAsync(GetGsmPolicyRequest request, CancellationToken cancellationToken = default);

        Task<GetSitePoliciesResponse> GetSitePoliciesAsync(GetSitePoliciesRequest request, CancellationToken cancellationToken = default);

        Task<GetSitePolicyResponse> GetSitePolicyAsync(GetSitePolicyRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Site groups have a full list, create, get, edit and delete set. Only groups and Dnsp
        /// policy mappings get a Delete member; sites have Deactivate instead.
        /// </summary>
        Task<GetSiteGroupsResponse> GetSiteGroupsAsync(GetSiteGroupsRequest request, CancellationToken cancellationToken = default);

        Task<CreateSiteGroupResponse> CreateSiteGroupAsync(CreateSiteGroupRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteGroupResponse> GetSiteGroupAsync(GetSiteGroupRequest request, CancellationToken cancellationToken = default);

        Task<EditSiteGroupResponse> EditSiteGroupAsync(EditSiteGroupRequest request, CancellationToken cancellationToken = default);

        Task<DeleteSiteGroupResponse> DeleteSiteGroupAsync(DeleteSiteGroupRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Endpoint operations work both on site endpoints directly and through site groups.
        /// Setting a group or a policy on endpoints is a separate call from setting a policy on a
        /// group.
        /// </summary>
        Task<GetSiteEndpointsResponse> GetSiteEndpointsAsync(GetSiteEndpointsRequest request, CancellationToken cancellationToken = default);

        Task<SetSiteEndpointsGroupResponse> SetSiteEndpointsGroupAsync(SetSiteEndpointsGroupRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteEndpointResponse> GetSiteEndpointAsync(GetSiteEndpointRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteGroupEndpointsResponse> GetSiteGroupEndpointsAsync(GetSiteGroupEndpointsRequest request, CancellationToken cancellationToken = default);

        Task<SetSiteEndpointsPolicyResponse> SetSiteEndpointsPolicyAsync(SetSiteEndpointsPolicyRequest request, CancellationToken cancellationToken = default);

        Task<SetSiteGroupPolicyResponse> SetSiteGroupPolicyAsync(SetSiteGroupPolicyRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Reactivate exists only for site endpoints. Deactivate is offered at both endpoint and
        /// group scope.
        /// </summary>
        Task<ReactivateSiteEndpointsResponse> ReactivateSiteEndpointsAsync(ReactivateSiteEndpointsRequest request, CancellationToken cancellationToken = default);

        Task<DeactivateSiteEndpointsResponse> DeactivateSiteEndpointsAsync(DeactivateSiteEndpointsRequest request, CancellationToken cancellationToken = default);

        Task<DeactivateSiteGroupEndpointsResponse> DeactivateSiteGroupEndpointsAsync(DeactivateSiteGroupEndpointsRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Commands can be listed at site, group and endpoint scope, but sent only at endpoint and
        /// group scope.
        /// </summary>
        Task<GetSiteCommandsResponse> GetSiteCommandsAsync(GetSiteCommandsRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteGroupCommandsResponse> GetSiteGroupCommandsAsync(GetSiteGroupCommandsRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteEndpointCommandsResponse> GetSiteEndpointCommandsAsync(GetSiteEndpointCommandsRequest request, CancellationToken cancellationToken = default);

        Task<SendSiteEndpointsCommandResponse> SendSiteEndpointsCommandAsync(SendSiteEndpointsCommandRequest request, CancellationToken cancellationToken = default);

        Task<SendSiteGroupCommandResponse> SendSiteGroupCommandAsync(SendSiteGroupCommandRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Threat history is exposed at the same three scopes, site, group and endpoint, each with
        /// its own request and response types.
        /// </summary>
        Task<GetSiteThreatHistoryResponse> GetSiteThreatHistoryAsync(GetSiteThreatHistoryRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteGroupThreatHistoryResponse> GetSiteGroupThreatHistoryAsync(GetSiteGroupThreatHistoryRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteEndpointThreatHistoryResponse> GetSiteEndpointThreatHistoryAsync(GetSiteEndpointThreatHistoryRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Blocked URL counts and blocked URL data are fetched by two separate calls with unrelated
        /// result types.
        /// </summary>
        Task<GetSiteBlockedUrlsCountsResponse> GetSiteBlockedUrlsCountsAsync(GetSiteBlockedUrlsCountsRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteBlockedUrlsDataResponse> GetSiteBlockedUrlsDataAsync(GetSiteBlockedUrlsDataRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// The Dnsp members that are Gsm-prefixed only read categories, policies and block reasons.
        /// Writes appear only for the site-level policy mappings that follow.
        /// </summary>
        Task<GetGsmDnspCategoriesResponse> GetGsmDnspCategoriesAsync(GetGsmDnspCategoriesRequest request, CancellationToken cancellationToken = default);

        Task<GetGsmDnspPoliciesResponse> GetGsmDnspPoliciesAsync(GetGsmDnspPoliciesRequest request, CancellationToken cancellationToken = default);

        Task<GetGsmDnspPolicyResponse> GetGsmDnspPolicyAsync(GetGsmDnspPolicyRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteDnspPolicyMappingsResponse> GetSiteDnspPolicyMappingsAsync(GetSiteDnspPolicyMappingsRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Dnsp policy mappings are the one Dnsp resource with create, edit and delete members.
        /// </summary>
        Task<CreateSiteDnspPolicyMappingResponse> CreateSiteDnspPolicyMappingAsync(CreateSiteDnspPolicyMappingRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteDnspPolicyMappingResponse> GetSiteDnspPolicyMappingAsync(GetSiteDnspPolicyMappingRequest request, CancellationToken cancellationToken = default);

        Task<EditSiteDnspPolicyMappingResponse> EditSiteDnspPolicyMappingAsync(EditSiteDnspPolicyMappingRequest request, CancellationToken cancellationToken = default);

        Task<DeleteSiteDnspPolicyMappingResponse> DeleteSiteDnspPolicyMappingAsync(DeleteSiteDnspPolicyMappingRequest request, CancellationToken cancellationToken = default);

        Task<GetGsmDnspBlockReasonsResponse> GetGsmDnspBlockReasonsAsync(GetGsmDnspBlockReasonsRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// The Dnsp traffic reports pair Gsm-level and Site-level variants for the summary,
        /// category and category-user reports. Blocked traffic and traffic by category exist only
        /// at site level.
        /// </summary>
        Task<GetSiteDnspBlockedTrafficResponse> GetSiteDnspBlockedTrafficAsync(GetSiteDnspBlockedTrafficRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteDnspTrafficByCategoryResponse> GetSiteDnspTrafficByCategoryAsync(GetSiteDnspTrafficByCategoryRequest request, CancellationToken cancellationToken = default);

        Task<GetGsmDnspTrafficSummaryResponse> GetGsmDnspTrafficSummaryAsync(GetGsmDnspTrafficSummaryRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteDnspTrafficSummaryResponse> GetSiteDnspTrafficSummaryAsync(GetSiteDnspTrafficSummaryRequest request, CancellationToken cancellationToken = default);

        Task<GetGsmDnspTrafficCategoryReportResponse> GetGsmDnspTrafficCategoryReportAsync(GetGsmDnspTrafficCategoryReportRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteDnspTrafficCategoryReportResponse> GetSiteDnspTrafficCategoryReportAsync(GetSiteDnspTrafficCategoryReportRequest request, CancellationToken cancellationToken = default);

        Task<GetGsmDnspTrafficCategoryUserReportResponse> GetGsmDnspTrafficCategoryUserReportAsync(GetGsmDnspTrafficCategoryUserReportRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteDnspTrafficCategoryUserReportResponse> GetSiteDnspTrafficCategoryUserReportAsync(GetSiteDnspTrafficCategoryUserReportRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// The two Wsat members are site-level reads of campaign activity, one for phishing
        /// campaigns and one for training campaigns. No Gsm-level counterpart is declared.
        /// </summary>
        Task<GetSiteWsatPhishingCampaignsActivityResponse> GetSiteWsatPhishingCampaignsActivityAsync(GetSiteWsatPhishingCampaignsActivityRequest request, CancellationToken cancellationToken = default);

        Task<GetSiteWsatTrainingCampaignsActivityResponse> GetSiteWsatTrainingCampaignsActivityAsync(GetSiteWsatTrainingCampaignsActivityRequest request, CancellationToken cancellationToken = default);
    }
}
