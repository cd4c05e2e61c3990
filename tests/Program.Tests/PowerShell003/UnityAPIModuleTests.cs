/*
 * Tests the PowerShell cmdlet module end to end. Each test instance opens a runspace, imports the
 * module DLL from the test output folder, defines a Cred helper and signs in once, keeping the
 * client in $c for later scripts. Run executes a script in that runspace. The TestServer answers
 * each request from a stored file whose name is derived from the path, and it records the request;
 * LastRequest formats the latest one as method, path and query. xUnit creates a new instance for
 * each test, so every test gets its own server, runspace and sign-in.
 */
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Program.Tests.UnityAPIServer;
using Xunit;

namespace Program.Tests.PowerShell003
{
    /// <summary>
    /// The built cmdlet module (003) imported into an in-process PowerShell, signed in against the
    /// stand-in through UNITYAPI_AUTH_SERVER_BASE_URI / UNITYAPI_API_SERVER_BASE_URI, its cmdlets run
    /// as a script would run them. The collection keeps other classes that set those variables apart.
    /// </summary>
    [Collection("UnityAPIEnvironment")]
    public sealed class UnityAPIModuleTests : IDisposable
    {
        private readonly TestServer _server = new TestServer();
        /// <summary>
        /// One runspace per instance keeps $c and the Cred function available to every Run call
        /// within a test.
        /// </summary>
        private readonly Runspace _runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault2());

        public UnityAPIModuleTests()
        {
            _runspace.Open();
            // Single quotes keep a path with spaces as one argument and stop PowerShell from
            // expanding $ inside it.
            Run($"Import-Module '{Path.Combine(AppContext.BaseDirectory, "Belnetia.UnityAPI.PowerShell.dll")}'");
            // Cred turns a name and a plain-text password into a PSCredential, the form
            // Get-UnityAPIClient takes for both the user and the client credentials.
            Run("function Cred($n, $p) { [pscredential]::new($n, (ConvertTo-SecureString $p -AsPlainText -Force)) }");
            // Signs in with the valid credentials, so $c holds a client for every cmdlet test. If
            // the sign-in fails, $c holds the error text instead, and the cmdlet tests then fail.
            _runspace.SessionStateProxy.SetVariable("c", SignIn(TestServer.UserName, TestServer.Password, TestServer.ClientId));
        }

        public void Dispose()
        {
            _runspace.Dispose();
            _server.Dispose();
        }

        /// <summary>Runs a script; an error it didn't catch fails the test.</summary>
        private List<PSObject> Run(string script)
        {
            using var ps = PowerShell.Create(_runspace);
            // Invoke collects the output objects. Non-terminating errors go to the Error stream,
            // which the next line checks, while terminating errors throw out of Invoke.
            var output = ps.AddScript(script).Invoke().ToList();
            Assert.Empty(ps.Streams.Error);
            return output;
        }

        /// <summary>
        /// Runs Get-UnityAPIClient with the variables pointing at the stand-in, then unsets them.
        /// Gives the client, or the error's type and message.
        /// </summary>
        private object SignIn(string user, string password, string client)
        {
            // These variables are process-wide. They are set only for the length of the sign-in,
            // and the ApiServerBaseUri assertion below shows that the client keeps the URI after
            // they are cleared.
            Environment.SetEnvironmentVariable("UNITYAPI_AUTH_SERVER_BASE_URI", _server.AuthBaseUri);
            Environment.SetEnvironmentVariable("UNITYAPI_API_SERVER_BASE_URI", _server.ApiBaseUri);
            try
            {
                // Doubled braces are literal braces in the interpolated string. The catch turns
                // any sign-in exception into one string, type name then message, so Single() gets
                // exactly one output object either way and Run sees no error.
                return Run($"try {{ Get-UnityAPIClient -UserCredentials (Cred '{user}' '{password}') " +
                           $"-ClientCredentials (Cred '{client}' '{TestServer.ClientSecret}') -UserAgent Tests }} " +
                           "catch { $_.Exception.GetType().Name + ' ' + $_.Exception.Message }").Single().BaseObject;
            }
            finally
            {
                // Cleared in finally so a failed sign-in still leaves both variables unset;
                // setting them to null removes them instead of restoring any earlier values.
                Environment.SetEnvironmentVariable("UNITYAPI_AUTH_SERVER_BASE_URI", null);
                Environment.SetEnvironmentVariable("UNITYAPI_API_SERVER_BASE_URI", null);
            }
        }

        private string LastRequest(out string body)
        {
            // An empty query adds nothing, so a plain call reads "GET api/console/gsm/G1", while a
            // paged one reads "GET api/console/gsm/G1/sites/S1/commands?pageSize=10&pageNr=1".
            var last = _server.Requests().Last();
            body = last.GetProperty("body").GetString();
            var query = last.GetProperty("query").GetString();
            return last.GetProperty("method").GetString() + " " + last.GetProperty("path").GetString() + (query == "" ? "" : "?" + query);
        }

        [Theory]
        [InlineData(TestServer.UserName, TestServer.ClientId, null)]
        // The NetBIOS prefix is dropped from both names, whatever its case.
        [InlineData("NetBiosUserName\\" + TestServer.UserName, "netbiosusername\\" + TestServer.ClientId, null)]
        [InlineData(TestServer.UserName, TestServer.ClientId, "wrong")]
        public void GetUnityAPIClientSignsInOrSurfacesTheAPIError(string user, string client, string password)
        {
            // A null password means the right one is used. The third case passes "wrong" and
            // expects the API's invalid_grant error, which SignIn's catch returns as
            // UnityAPIErrorException text.
            var result = SignIn(user, password ?? TestServer.Password, client);
            if (password != null)
            {
                Assert.StartsWith("UnityAPIErrorException ", (string)result);
                Assert.Contains("invalid_grant", (string)result);
                return;
            }
            // On success the output is the SDK client object itself. Its credentials show the
            // client id without the NetBIOS prefix, the API base URI taken from the environment, a
            // token, and a user agent that starts with the -UserAgent value.
            var credentials = Assert.IsType<Belnetia.UnityAPI.SDK.Client.UnityAPISDKClient>(result).GetSDKCredentials();
            Assert.Equal(TestServer.ClientId, credentials.ClientId);
            Assert.Equal(_server.ApiBaseUri, credentials.ApiServerBaseUri.ToString());
            Assert.False(string.IsNullOrEmpty(credentials.AccessToken));
            Assert.StartsWith("Tests UnityAPIPowerShellCmdletNetStandard/", credentials.UserAgentInformation);
        }

        /// <summary>
        /// One cmdlet of each group: the answer is stored for the request the cmdlet must send, the
        /// cmdlet's output is read back, and the request the stand-in logged is compared.
        /// </summary>
        [Theory]
        [InlineData("Get-UnityAPIHealthCheckVersion", "GET api/health/version", "{'ServiceInformation':{'Version':'9.8.7'}}", "ServiceInformation.Version", "9.8.7", null)]
        [InlineData("Get-UnityAPIConsoleGSMDetails -GsmKey G1", "GET api/console/gsm/G1", "{'GSMConsoleName':'Console One'}", "GSMConsoleName", "Console One", null)]
        [InlineData("Get-UnityAPIConsoleGSMLookupSite -GsmKey G1 -SiteKeyCode KC1", "GET api/console/gsm/G1/lookupsite/KC1", "{'Sites':[{'SiteId':'S1'}]}", "Sites[0].SiteId", "S1", null)]
        [InlineData("Get-UnityAPIConsoleGSMSites -GsmKey G1", "GET api/console/gsm/G1/sites", "{'Sites':[{'SiteName':'Alpha'},{'SiteName':'Beta'}]}", "Sites.SiteName -join ','", "Alpha,Beta", null)]
        [InlineData("Get-UnityAPIConsoleGSMSite -GsmKey G1 -SiteId S1", "GET api/console/gsm/G1/sites/S1", "{'Sites':[{'SiteName':'Alpha'}]}", "Sites[0].SiteName", "Alpha", null)]
        [InlineData("New-UnityAPIConsoleGSMSite -GsmKey G1 -SiteName N1 -Seats 5 -Comments C -BillingCycle Annually -BillingDate 2030-01-01 -PolicyId P1 -Emails a@b.test", "POST api/console/gsm/G1/sites", "{'KeyCode':'NEW-KC'}", "KeyCode", "NEW-KC", "\"SiteName\":\"N1\",\"Seats\":5")]
        [InlineData("Edit-UnityAPIConsoleGSMSite -GsmKey G1 -SiteId S1 -SiteName N2 -Seats 7", "PUT api/console/gsm/G1/sites/S1", "{}", "GetType().Name", "EditSiteResponse", "\"SiteName\":\"N2\",\"Seats\":7")]
        [InlineData("Get-UnityAPIConsoleGSMAdmins -GsmKey G1", "GET api/console/gsm/G1/admins", "{'TotalCount':3}", "TotalCount", "3", null)]
        [InlineData("Get-UnityAPIConsoleGSMSiteAdmins -GsmKey G1 -SiteId S1", "GET api/console/gsm/G1/sites/S1/admins", "{'TotalCount':2}", "TotalCount", "2", null)]
        [InlineData("Set-UnityAPIConsoleGSMSiteAdmins -GsmKey G1 -SiteId S1 -Admins @{UserId='U1';AccessLevel=2}", "PUT api/console/gsm/G1/sites/S1/admins", "{}", "GetType().Name", "SetSiteAdminsResponse", "{\"UserId\":\"U1\",\"AccessLevel\":2}")]
        [InlineData("Get-UnityAPIConsoleGSMSiteEndpoint -GsmKey G1 -SiteId S1 -EndpointId E1", "GET api/console/gsm/G1/sites/S1/endpoints/E1", "{'Endpoints':[{'HostName':'pc-1'}]}", "Endpoints[0].HostName", "pc-1", null)]
        [InlineData("Move-UnityAPIConsoleGSMSiteEndpoints -GsmKey G1 -SiteId S1 -EndpointsList 'E1,E2' -SourceGroupId A -TargetGroupId B -Inheritance 1", "PUT api/console/gsm/G1/sites/S1/endpoints", "{}", "GetType().Name", "SetSiteEndpointsGroupResponse", "\"EndpointsList\":\"E1,E2\",\"SourceGroupId\":\"A\",\"TargetGroupId\":\"B\"")]
        [InlineData("Set-UnityAPIConsoleGSMSiteEndpointsPolicy -GsmKey G1 -SiteId S1 -EndpointsList E1 -PolicyId P1", "PUT api/console/gsm/G1/sites/S1/endpoints/policy", "{}", "GetType().Name", "SetSiteEndpointsPolicyResponse", "\"EndpointsList\":\"E1\",\"PolicyId\":\"P1\"")]
        [InlineData("Set-UnityAPIConsoleGSMSiteEndpointsReactivate -GsmKey G1 -SiteId S1 -EndpointsList E2 -Force", "POST api/console/gsm/G1/sites/S1/endpoints/reactivate", "{}", "GetType().Name", "ReactivateSiteEndpointsResponse", "\"EndpointsList\":\"E2\"")]
        [InlineData("Set-UnityAPIConsoleGSMSiteEndpointsDeactivate -GsmKey G1 -SiteId S1 -EndpointsList E3 -Force", "POST api/console/gsm/G1/sites/S1/endpoints/deactivate", "{}", "GetType().Name", "DeactivateSiteEndpointsResponse", "\"EndpointsList\":\"E3\"")]
        [InlineData("Get-UnityAPIConsoleGSMSiteGroups -GsmKey G1 -SiteId S1", "GET api/console/gsm/G1/sites/S1/groups", "{'TotalCount':4}", "TotalCount", "4", null)]
        [InlineData("Get-UnityAPIConsoleGSMSiteGroup -GsmKey G1 -SiteId S1 -GroupId GR1", "GET api/console/gsm/G1/sites/S1/groups/GR1", "{'TotalCount':1}", "TotalCount", "1", null)]
        [InlineData("New-UnityAPIConsoleGSMSiteGroup -GsmKey G1 -SiteId S1 -GroupName GN -GroupDescription GD -PolicyId P1", "POST api/console/gsm/G1/sites/S1/groups", "{'GroupId':'GR9'}", "GroupId", "GR9", "\"GroupName\":\"GN\",\"GroupDescription\":\"GD\"")]
        [InlineData("Edit-UnityAPIConsoleGSMSiteGroup -GsmKey G1 -SiteId S1 -GroupId GR1 -Inheritance 0 -GroupName GN2", "PUT api/console/gsm/G1/sites/S1/groups/GR1", "{}", "GetType().Name", "EditSiteGroupResponse", "\"Inheritance\":0,\"GroupName\":\"GN2\"")]
        [InlineData("Remove-UnityAPIConsoleGSMSiteGroup -GsmKey G1 -SiteId S1 -GroupId GR1 -NewGroupId GR2 -Force", "DELETE api/console/gsm/G1/sites/S1/groups/GR1?newGroupId=GR2", "{}", "GetType().Name", "DeleteSiteGroupResponse", null)]
        [InlineData("Get-UnityAPIConsoleGSMPolicies -GsmKey G1", "GET api/console/gsm/G1/policies", "{'TotalCount':5}", "TotalCount", "5", null)]
        [InlineData("Set-UnityAPIConsoleGSMSiteGroupPolicy -GsmKey G1 -SiteId S1 -GroupId GR1 -PolicyId P2", "PUT api/console/gsm/G1/sites/S1/groups/GR1/endpoints/policy", "{}", "GetType().Name", "SetSiteGroupPolicyResponse", "\"GroupId\":\"GR1\",\"PolicyId\":\"P2\"")]
        [InlineData("Get-UnityAPIConsoleGSMSiteCommands -GsmKey G1 -SiteId S1 -PageSize 10", "GET api/console/gsm/G1/sites/S1/commands?pageSize=10&pageNr=1", "{'TotalAvailable':1,'PageNr':1,'PageSize':10,'Commands':[{'Command':'scan'}]}", "Commands[0].Command", "scan", null)]
        [InlineData("Send-UnityAPIConsoleGSMSiteEndpointsCommand -GsmKey G1 -SiteId S1 -EndpointsList E1 -Command scan -Parameters x -Force", "POST api/console/gsm/G1/sites/S1/endpoints/commands", "{}", "GetType().Name", "SendSiteEndpointsCommandResponse", "\"Command\":\"scan\",\"Parameters\":\"x\"")]
        [InlineData("Get-UnityAPIConsoleGSMSiteDNSPTrafficSummary -GSMKey G1 -SiteId S1", "GET api/console/gsm/G1/sites/S1/dnsp/trafficsummary", "{'Sites':[{'DNSRequests':42}]}", "Sites[0].DNSRequests", "42", null)]
        [InlineData("Get-UnityAPIConsoleGSMSiteBlockedUrlsCounts -GsmKey G1 -SiteId S1 -IncludeHidden", "GET api/console/gsm/G1/sites/S1/blockedurls/counts?includeDeactivated=False&includeHidden=True", "{'IncludeHidden':true}", "IncludeHidden", "True", null)]
        [InlineData("Get-UnityAPIConsoleGSMSiteWSATPhishingCampaignsActivity -GsmKey G1 -SiteId S1", "GET api/console/gsm/G1/sites/S1/wsat/campaigns/phishing/activity", "{'CampaignType':'phishing'}", "CampaignType", "phishing", null)]
        [InlineData("Get-UnityAPIConsoleGSMSiteThreatHistory -GsmKey G1 -SiteId S1", "GET api/console/gsm/G1/sites/S1/threathistory?pageNr=1", "{'MoreAvailable':false,'ThreatRecords':[{'FileName':'bad.exe'}]}", "ThreatRecords[0].FileName", "bad.exe", null)]
        [InlineData("Get-UnityAPISkyStatusReportingGSMEndpointsUsageSummary -GsmKey G1 -ReportType Daily", "GET api/status/reporting/gsm/G1?reportType=Daily", "{'GSM':{'GSMConsoleName':'Console One'}}", "GSM.GSMConsoleName", "Console One", null)]
        public void CmdletSendsItsRequestAndWritesTheAnswer(string command, string request, string answer, string property, string expected, string bodyPart)
        {
            // Splits "METHOD path" at the space; none of the request strings contain another
            // space.
            var (method, path) = (request.Split(' ')[0], request.Split(' ')[1]);
            // The stored file name mirrors the request. A GET keeps its query with ? swapped for
            // @, as in api/console/gsm/G1/sites/S1/commands@pageSize=10&pageNr=1.json. Other
            // methods drop the query and add the method, as in
            // api/console/gsm/G1/sites/S1/groups/GR1.DELETE.json. The answers' single quotes
            // become the double quotes that JSON needs.
            _server.Store(method == "GET" ? path.Replace('?', '@') + ".json" : path.Split('?')[0] + "." + method + ".json", answer.Replace('\'', '"'));

            // The script prints two lines. The first is the count of @($r), which is 1 for a
            // single object. The second expands the property path inside a string, so an
            // expression such as Sites.SiteName -join ',' gives "Alpha,Beta" and GetType().Name
            // gives the response type.
            var output = Run($"$r = {command} -UnityAPIClient $c; @($r).Count; \"$($r.{property})\"");

            Assert.Equal(new[] { "1", expected }, output.Select(o => o.ToString()));
            Assert.Equal(request, LastRequest(out var body));
            if (bodyPart != null)
            {
                // Only a fragment of the JSON body is checked, so any other fields the cmdlet
                // sends do not matter.
                Assert.Contains(bodyPart, body);
            }
        }

        [Fact]
        public void PagedCmdletFetchesUntilTheTotalIsReached()
        {
            // TotalAvailable 3 with PageSize 2 gives two pages: page 1 holds a and b and page 2
            // holds c. After that, 2 + 1 reaches the total, so no third request is made.
            _server.Store("api/console/gsm/G1/sites/S1/endpoints@pageSize=2&pageNr=1.json", "{\"TotalAvailable\":3,\"PageNr\":1,\"PageSize\":2,\"Endpoints\":[{\"HostName\":\"a\"},{\"HostName\":\"b\"}]}");
            _server.Store("api/console/gsm/G1/sites/S1/endpoints@pageSize=2&pageNr=2.json", "{\"TotalAvailable\":3,\"PageNr\":2,\"PageSize\":2,\"Endpoints\":[{\"HostName\":\"c\"}]}");

            var output = Run("Get-UnityAPIConsoleGSMSiteEndpoints -UnityAPIClient $c -GsmKey G1 -SiteId S1 -PageSize 2 | ForEach-Object { $_.Endpoints.HostName -join ',' }");

            // Each page is a separate pipeline object, and each is joined on its own, giving "a,b"
            // and then "c".
            Assert.Equal(new[] { "a,b", "c" }, output.Select(o => o.ToString()));
            Assert.Equal(2, _server.Requests().Count);
        }

        [Fact]
        public void EndpointsStatusFollowsTheContinuationTokenToTheEnd()
        {
            // The first answer carries token t1, so the cmdlet asks again with ?continuation=t1,
            // which is stored under @continuation=t1. The null token in that answer ends the loop
            // after two objects with counts 2 and 1.
            _server.Store("api/status/site/KC1.json", "{\"ContinuationToken\":\"t1\",\"Count\":2}");
            _server.Store("api/status/site/KC1@continuation=t1.json", "{\"ContinuationToken\":null,\"Count\":1}");

            var output = Run("Get-UnityAPISkyStatusSiteEndpointsStatus -UnityAPIClient $c -SiteKey KC1 | ForEach-Object Count");

            Assert.Equal(new[] { "2", "1" }, output.Select(o => o.ToString()));
            Assert.Equal("GET api/status/site/KC1?continuation=t1", LastRequest(out _));
        }

        [Fact]
        public void WhatIfSendsNothing()
        {
            // -WhatIf makes ShouldProcess report the action instead of carrying it out, so no
            // request reaches the server and nothing is written.
            var output = Run("Remove-UnityAPIConsoleGSMSiteGroup -UnityAPIClient $c -GsmKey G1 -SiteId S1 -GroupId GR1 -WhatIf");

            Assert.Empty(output);
            Assert.Empty(_server.Requests());
        }

        [Fact]
        public void AnAPIErrorReachesTheCallerUnwrapped()
        {
            // No answer is stored for site "none", so the server returns 404. The catch prints the
            // exception's type and StatusCode, and the expected text shows that the caller
            // receives UnityAPIErrorException itself along with its status code.
            var error = Run("try { Get-UnityAPIConsoleGSMSite -UnityAPIClient $c -GsmKey G1 -SiteId none } catch { $_.Exception.GetType().Name + ' ' + $_.Exception.StatusCode }");

            Assert.Equal("UnityAPIErrorException 404", error.Single().ToString());
        }
    }
}
