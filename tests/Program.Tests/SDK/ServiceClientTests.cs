/*
 * Checks one call per SDK service client, each against its own TestServer. The answer file name is
 * built from the request path, an optional "@" with the encoded query, and a ".PUT" or ".POST"
 * marker for those methods. Each test stores that file, then makes the call through Call.
 * AssertSent compares the method, path and query the server logged, and Body re-parses the logged
 * request body. The remaining asserts read the typed response: nested objects, arrays of arrays,
 * dictionaries and dates. The warning is silenced because several of these calls are marked
 * obsolete.
 */
#pragma warning disable CS0618 // several service calls are marked obsolete by the API's end-of-life notes
using System.Text.Json;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleAccess.Models;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.SDK.Client.EComLicenses.Models;
using Belnetia.UnityAPI.SDK.Client.EComOrders.Models;
using Belnetia.UnityAPI.SDK.Client.EComShop.Models;
using Belnetia.UnityAPI.SDK.Client.NotificationsSubscriptions.Models;
using Belnetia.UnityAPI.SDK.Client.SkyStatusGsm.Models;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting.Models;
using Belnetia.UnityAPI.SDK.Client.SkyStatusSite.Models;
using Belnetia.UnityAPI.SDK.Client.SkyStatusUsage.Models;
using Program.Tests.UnityAPIServer;
using Xunit;

namespace Program.Tests.SDK
{
    /// <summary>
    /// One call of each service client against the stand-in: the method, path, query and body it sends,
    /// and the stored answer read into its model (nested objects, collections, private setters).
    /// </summary>
    public class ServiceClientTests
    {
        /// <summary>
        /// Every timestamp in the stored answers is this instant written with a Z. DateTime
        /// equality ignores Kind and compares ticks, so these asserts pass only when the SDK keeps
        /// the UTC clock time rather than shifting it to local.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        /// <summary>
        /// Day as it appears in a query: round-trip format with each colon percent-encoded as %3A.
        /// </summary>
        private const string DayQuery = "2026-01-02T03%3A04%3A05.0000000Z";

        /// <summary>Stores the answer (when given), makes the call and returns its result with the one request the server saw.</summary>
        private static async Task<(T Response, JsonElement Sent)> Call<T>(string file, string json, Func<IUnityAPISDKClient, Task<T>> call)
        {
            // A fresh server per call keeps the log to this test's traffic; since sign-in is not
            // logged, Assert.Single also fails if the client retried or sent an extra request.
            using var server = new TestServer();
            // A null file stores nothing, for calls whose answer is empty.
            if (file != null)
            {
                server.Store(file, json);
            }
            using var client = await server.Connect();
            var response = await call(client);
            return (response, Assert.Single(server.Requests()));
        }

        private static void AssertSent(JsonElement sent, string method, string path, string query)
        {
            Assert.Equal(method, sent.GetProperty("method").GetString());
            Assert.Equal(path, sent.GetProperty("path").GetString());
            // The query is compared as one string, so parameter order and encoding both count; an
            // empty string means no query was sent.
            Assert.Equal(query, sent.GetProperty("query").GetString());
        }

        /// <summary>
        /// The log keeps the body as a JSON string, so it is parsed a second time to reach its
        /// fields.
        /// </summary>
        private static JsonElement Body(JsonElement sent) => JsonDocument.Parse(sent.GetProperty("body").GetString()).RootElement;

        [Fact]
        public async Task ConsoleAccess_GetAddAdminStatus_EncodesTheEmailsIntoTheQuery()
        {
            // In both e-mail values the plus becomes %2B and the at sign %40; userEmail comes
            // before confirmEmail.
            const string query = "userEmail=a%2Bb%40x.test&confirmEmail=a%2Bb%40x.test";
            // The answer file name carries the same encoded query after an "@".
            var (r, sent) = await Call("api/console/access/gsm/GSM1/addadminstatus@" + query + ".json",
                "{\"Status\":\"Pending\",\"InitiatedDate\":\"2026-01-02T03:04:05Z\"}",
                c => c.GetConsoleAccessClient().GetAddAdminStatusAsync(new GetAddAdminStatusRequest { GsmKey = "GSM1", UserEmail = "a+b@x.test", ConfirmEmail = "a+b@x.test" }));

            AssertSent(sent, "GET", "api/console/access/gsm/GSM1/addadminstatus", query);
            Assert.Equal("Pending", r.Status);
            // The Z timestamp is read back equal to Day.
            Assert.Equal(Day, r.InitiatedDate);
        }

        [Fact]
        public async Task ConsoleGsm_GetSites()
        {
            var (r, sent) = await Call("api/console/gsm/GSM1/sites.json",
                "{\"TotalCount\":2,\"Sites\":[{\"SiteName\":\"Alpha\",\"Suspended\":true,\"EndDate\":\"2026-01-02T03:04:05Z\",\"Modules\":[{\"Type\":\"WSAV\",\"LicenseType\":\"Full\"}]},{\"SiteName\":\"Beta\"}]}",
                c => c.GetConsoleGsmClient().GetSitesAsync(new GetSitesRequest { GsmKey = "GSM1" }));

            AssertSent(sent, "GET", "api/console/gsm/GSM1/sites", "");
            Assert.Equal(2, r.TotalCount);
            Assert.Equal(new[] { "Alpha", "Beta" }, r.Sites.Select(s => s.SiteName));
            Assert.True(r.Sites.First().Suspended);
            Assert.Equal(Day, r.Sites.First().EndDate);
            Assert.Equal("Full", Assert.Single(r.Sites.First().Modules).LicenseType);
            // Beta's answer has no Modules key, yet the model gives an empty collection rather
            // than null.
            Assert.Empty(r.Sites.Last().Modules);
        }

        [Fact]
        public async Task EComLicenses_UpdateLicenseByKeycode_PutsTheRequest()
        {
            // Nested request objects at three levels, to check that each one reaches the PUT body.
            var request = new UpdateLicenseByKeycodeRequest
            {
                Keycode = "KC-1",
                Order = new UpdateLicenseByKeycodeRequestOrder
                {
                    PartnerOrderCode = "P-7",
                    Item = new UpdateLicenseByKeycodeRequestOrderItem { Seats = 25 },
                    Customers = new[] { new UpdateLicenseByKeycodeRequestOrderCustomer { ExternalAccountId = "E1", Country = "GB", OrderCompanyTypeId = 1 } },
                },
            };
            // The ".PUT" marker before ".json" marks this as the answer to a PUT.
            var (r, sent) = await Call("api/ecom/licenses/KC-1.PUT.json",
                "{\"Order\":{\"VendorOrderCode\":\"V-9\",\"TotalAmount\":12.5,\"Customer\":{\"CompanyName\":\"Acme\"},\"Items\":[{\"Keycode\":\"KC-1\",\"Seats\":25,\"Modules\":[{\"ProductId\":\"M1\",\"Seats\":5}]}]}}",
                c => c.GetEComLicensesClient().UpdateLicenseByKeycodeAsync(request));

            AssertSent(sent, "PUT", "api/ecom/licenses/KC-1", "");
            var order = Body(sent).GetProperty("Order");
            Assert.Equal("P-7", order.GetProperty("PartnerOrderCode").GetString());
            Assert.Equal(25, order.GetProperty("Item").GetProperty("Seats").GetInt32());
            Assert.Equal("GB", order.GetProperty("Customers")[0].GetProperty("Country").GetString());
            Assert.Equal("V-9", r.Order.VendorOrderCode);
            // 12.5 is exact in binary, so comparing it as a float needs no tolerance.
            Assert.Equal(12.5f, r.Order.TotalAmount);
            Assert.Equal("Acme", r.Order.Customer.CompanyName);
            // The order's one item has one module, with 5 seats.
            Assert.Equal(5, Assert.Single(Assert.Single(r.Order.Items).Modules).Seats);
        }

        [Fact]
        public async Task EComOrders_GetOrders()
        {
            // The order code goes into the path, not the query.
            var (r, sent) = await Call("api/ecom/orders/VOC-1.json",
                "{\"Order\":{\"VendorOrderCode\":\"VOC-1\",\"VendorOrderDate\":\"2026-01-02T03:04:05Z\",\"Items\":[{\"LicenseId\":42,\"Modules\":[{\"ProductId\":\"M1\"},{\"ProductId\":\"M2\"}]}]}}",
                c => c.GetEComOrdersClient().GetOrdersAsync(new GetOrdersRequest { VendorOrderCode = "VOC-1" }));

            AssertSent(sent, "GET", "api/ecom/orders/VOC-1", "");
            Assert.Equal(Day, r.Order.VendorOrderDate);
            Assert.Equal(42, Assert.Single(r.Order.Items).LicenseId);
            Assert.Equal(new[] { "M1", "M2" }, r.Order.Items.Single().Modules.Select(m => m.ProductId));
        }

        [Fact]
        public async Task EComShop_CreateCart_PostsTheRequest()
        {
            var request = new CreateCartRequest
            {
                TypeOfOrder = "New",
                Locale = "en-GB",
                ItemsByLicenseKey = new[] { new CreateCartRequestItemsByLicenseKey { Years = "1", Keycode = "KC-2", LicenseSeats = 10 } },
            };
            // Items here is an array of arrays and LicenseProfile an object keyed by name; they
            // are read into nested collections and a dictionary.
            var (r, sent) = await Call("api/ecom/shop/carts.POST.json",
                "{\"VendorOrderCode\":\"CART-1\",\"TotalAmount\":99.5,\"Items\":[[{\"LineItem\":1,\"Keycode\":\"KC-2\",\"LicenseProfile\":{\"Main\":{\"LicenseSeats\":10,\"Vaults\":[{\"Name\":\"V1\",\"Id\":3}]}}}]],\"Customers\":{\"Billing\":{\"CompanyName\":\"Acme\"}}}",
                c => c.GetEComShopClient().CreateCartAsync(request));

            AssertSent(sent, "POST", "api/ecom/shop/carts", "");
            var body = Body(sent);
            Assert.Equal("en-GB", body.GetProperty("Locale").GetString());
            Assert.Equal("KC-2", body.GetProperty("ItemsByLicenseKey")[0].GetProperty("Keycode").GetString());
            Assert.Equal("CART-1", r.VendorOrderCode);
            Assert.Equal(99.5f, r.TotalAmount);
            // The outer and the inner array each hold one line item.
            var item = Assert.Single(Assert.Single(r.Items));
            Assert.Equal("KC-2", item.Keycode);
            Assert.Equal(3, Assert.Single(item.LicenseProfile["Main"].Vaults).Id);
            Assert.Equal("Acme", r.Customers.Billing.CompanyName);
        }

        [Fact]
        public async Task HealthCheck_GetVersion()
        {
            // A call with no parameters; only the path and the answer are checked.
            var (r, sent) = await Call("api/health/version.json",
                "{\"ServiceInformation\":{\"Name\":\"API\",\"Version\":\"3.1\"},\"LoadedExtensions\":[{\"Name\":\"Gsm\"},{\"Name\":\"Shop\"}]}",
                c => c.GetHealthCheckClient().GetVersionAsync());

            AssertSent(sent, "GET", "api/health/version", "");
            Assert.Equal("3.1", r.ServiceInformation.Version);
            Assert.Equal(new[] { "Gsm", "Shop" }, r.LoadedExtensions.Select(e => e.Name));
        }

        [Fact]
        public async Task NotificationsSubscriptions_DeleteSubscription_ReadsAnEmptyAnswer()
        {
            // No answer file is stored, so the DELETE gets an empty answer.
            var (r, sent) = await Call<DeleteSubscriptionResponse>(null, null,
                c => c.GetNotificationsSubscriptionsClient().DeleteSubscriptionAsync(new DeleteSubscriptionRequest { SubscriptionId = "SUB-1" }));

            AssertSent(sent, "DELETE", "api/notifications/subscriptions/SUB-1", "");
            // The DELETE is sent with no body.
            Assert.Equal("", sent.GetProperty("body").GetString());
            // Even with no body to read, the response metadata holds the status code.
            Assert.Equal(200, r.ResponseMetadata.StatusCode);
        }

        [Fact]
        public async Task SkyStatusGsm_GetGsmEndpointsStatus_SendsOnlyTheSetFilters()
        {
            // The space in "M 1" becomes a plus, and the whitespace-only ReturnedInfo and the
            // unset filters are left out. The set filters follow in the order machineId,
            // modifiedSince, batchSize.
            const string query = "machineId=M+1&modifiedSince=" + DayQuery + "&batchSize=50";
            var (r, sent) = await Call("api/status/gsm/GSM1@" + query + ".json",
                "{\"Count\":1,\"ContinuationToken\":\"next\",\"QueryResults\":[{\"HostName\":\"pc-1\",\"LastSeen\":\"2026-01-02T03:04:05Z\",\"BasicInfo\":{\"Infected\":true,\"ActiveThreats\":2},\"OSAndVersions\":{\"IsVirtualMachine\":true}}]}",
                c => c.GetSkyStatusGsmClient().GetGsmEndpointsStatusAsync(new GetGsmEndpointsStatusRequest { KeyCode = "GSM1", MachineId = "M 1", ReturnedInfo = " ", ModifiedSince = Day, BatchSize = 50 }));

            AssertSent(sent, "GET", "api/status/gsm/GSM1", query);
            Assert.Equal("next", r.ContinuationToken);
            var endpoint = Assert.Single(r.QueryResults);
            Assert.Equal("pc-1", endpoint.HostName);
            Assert.Equal(Day, endpoint.LastSeen);
            Assert.True(endpoint.BasicInfo.Infected);
            Assert.Equal(2, endpoint.BasicInfo.ActiveThreats);
            Assert.True(endpoint.OSAndVersions.IsVirtualMachine);
        }

        [Fact]
        public async Task SkyStatusReporting_GetSiteEndpointsUsageSummary()
        {
            const string query = "reportType=Monthly&effectiveDate=" + DayQuery;
            // Both keys go into the path; the report type and date go into the query.
            var (r, sent) = await Call("api/status/reporting/gsm/GSM1/sites/SITE1@" + query + ".json",
                "{\"ReportInfo\":{\"ReportType\":\"Monthly\",\"Count\":1,\"EffectiveDate\":\"2026-01-02T03:04:05Z\"},\"Sites\":[{\"SiteName\":\"Alpha\",\"TotalEndpoints\":7}]}",
                c => c.GetSkyStatusReportingClient().GetSiteEndpointsUsageSummaryAsync(new GetSiteEndpointsUsageSummaryRequest { GsmKey = "GSM1", KeyCode = "SITE1", ReportType = "Monthly", EffectiveDate = Day }));

            AssertSent(sent, "GET", "api/status/reporting/gsm/GSM1/sites/SITE1", query);
            Assert.Equal(Day, r.ReportInfo.EffectiveDate);
            Assert.Equal(7, Assert.Single(r.Sites).TotalEndpoints);
        }

        [Fact]
        public async Task SkyStatusSite_GetSiteEndpointsStatus()
        {
            // The two equals signs of the continuation token become %3D%3D.
            var (r, sent) = await Call("api/status/site/SITE1@continuation=abc%3D%3D.json",
                "{\"Count\":1,\"QueryResults\":[{\"MachineID\":\"M1\",\"ExtendedInfo\":{\"DaysRemaining\":30},\"EnabledFeatures\":{\"ScriptShieldStatus\":2}}]}",
                c => c.GetSkyStatusSiteClient().GetSiteEndpointsStatusAsync(new GetSiteEndpointsStatusRequest { KeyCode = "SITE1", Continuation = "abc==" }));

            AssertSent(sent, "GET", "api/status/site/SITE1", "continuation=abc%3D%3D");
            var endpoint = Assert.Single(r.QueryResults);
            Assert.Equal("M1", endpoint.MachineID);
            Assert.Equal(30, endpoint.ExtendedInfo.DaysRemaining);
            Assert.Equal(2, endpoint.EnabledFeatures.ScriptShieldStatus);
        }

        [Fact]
        public async Task SkyStatusUsage_GetSiteUsageSummary()
        {
            // The answer file has no "@" part although the request carries billingDate, and the
            // response is still read from it.
            var (r, sent) = await Call("api/usage/site/SITE1.json",
                "{\"Date\":\"2026-01-02T03:04:05Z\",\"QueryResults\":[{\"KC\":\"SITE1\",\"PeriodInfo\":[{\"Period\":1,\"Seen\":4},{\"Period\":2,\"Seen\":6}]}]}",
                c => c.GetSkyStatusUsageClient().GetSiteUsageSummaryAsync(new GetSiteUsageSummaryRequest { KeyCode = "SITE1", BillingDate = Day }));

            // BillingDate is sent under the query name billingDate.
            AssertSent(sent, "GET", "api/usage/site/SITE1", "billingDate=" + DayQuery);
            Assert.Equal(Day, r.Date);
            // The Seen values of both periods, in the order of the answer.
            Assert.Equal(new[] { 4, 6 }, Assert.Single(r.QueryResults).PeriodInfo.Select(p => p.Seen));
        }
    }
}
