/*
 * Drives the app's API service against a local TestServer. The service is created with encrypted
 * credentials, and the tests wait on the notification hooks it runs after it creates the SDK
 * client and after it fetches the GSM data and the sites. The first test follows the success path
 * and then a sites refresh after the server's stored answer has changed. The theory checks that a
 * wrong or empty password gives its own connection state, faulted tasks and a log entry.
 */
using GarsaTec.Application.Service;
using GarsaTec.Presentation.ViewModel.General;
using Program.Tests.UnityAPIServer;
using Xunit;
using static GarsaTec.Application.Service.UnityAPIService;

namespace Program.Tests.App002
{
    [Collection("UnityAPIEnvironment")]
    public class UnityAPIServiceTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Both secrets go through AppSandbox.Encrypt before they reach the service; GSM1 matches
        /// the paths stored on the server in the first test.
        /// </summary>
        private static UnityAPIService Create(string password, UnityAPIService_Notification notification = null) =>
            ApplicationService.CreateUnityAPIServiceObject(TestServer.UserName, AppSandbox.Encrypt(password), TestServer.ClientId,
                AppSandbox.Encrypt(TestServer.ClientSecret), "GSM1", notification);

        private static Task<bool> Completed(List<Action<UnityAPIService_Context, INotifyTaskCompletion>> furtherActions)
        {
            // RunContinuationsAsynchronously stops the awaiting test from resuming inline on the
            // thread that runs the notification callback. TrySetResult ignores any later calls if
            // the action runs again, and WaitAsync turns a hook that never fires into a
            // TimeoutException after 30 seconds.
            var completed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            furtherActions.Add((context, task) => completed.TrySetResult(task.IsSuccessfullyCompleted));
            return completed.Task.WaitAsync(Timeout);
        }

        [Fact]
        public async Task SignsInFetchesTheGsmDataAndSitesAndRefreshesTheSites()
        {
            using var sandbox = new AppSandbox();
            using var server = new TestServer();
            sandbox.UseServer(server);
            server.Store("api/console/gsm/GSM1.json", "{\"GSMConsoleName\":\"Test GSM\"}");
            server.Store("api/console/gsm/GSM1/sites.json", "{\"TotalCount\":1,\"Sites\":[{\"SiteName\":\"Alpha\",\"AccountKeyCode\":\"KC-1\"}]}");
            var notification = new UnityAPIService_Notification();
            // The hooks are attached before Create, because creation starts the work right away
            // and a hook added later could miss its signal.
            var created = Completed(notification.CreateUnityAPISDK_FurtherActionsAfterTask);
            var gsmData = Completed(notification.GetGSMData_FurtherActionsAfterTask);
            var sites = Completed(notification.GetSites_FurtherActionsAfterTask);

            var service = Create(TestServer.Password, notification);

            Assert.True(await created);
            Assert.True(await gsmData);
            Assert.True(await sites);
            Assert.Equal(UnitySDKConnectionState.Connected, await service.IsUnityApiSdkClientConnected());
            Assert.True(service.PeekGSMData(out var gsm, out var gsmTask, out var gsmFinished));
            Assert.Equal("Test GSM", gsm.GSMConsoleName);
            // WaitOne(0) polls the finished handle without blocking, so it passes only if the
            // fetch has already signalled that it finished.
            Assert.True(gsmFinished.WaitOne(0));
            Assert.True(service.PeekGSMSites(out var gsmSites, out _, out _));
            Assert.Equal("KC-1", gsmSites.Sites.Single().AccountKeyCode);

            server.Store("api/console/gsm/GSM1/sites.json", "{\"TotalCount\":2,\"Sites\":[{\"SiteName\":\"Alpha\"},{\"SiteName\":\"Beta\"}]}");
            var refresh = new UnityAPIService_Notification();
            var refreshed = Completed(refresh.GetSites_FurtherActionsAfterTask);
            service.RefreshSitesData(refresh);

            Assert.True(await refreshed);
            Assert.True(service.PeekGSMSites(out gsmSites, out _, out _));
            Assert.Equal(2, gsmSites.Sites.Count());
        }

        [Theory]
        [InlineData("wrong password", UnitySDKConnectionState.ConnectionFailed)]
        [InlineData("", UnitySDKConnectionState.MissingCredentials)]
        public async Task ACredentialThatFailsGivesItsConnectionStateAndFailedCalls(string password, UnitySDKConnectionState expected)
        {
            using var sandbox = new AppSandbox();
            using var server = new TestServer();
            sandbox.UseServer(server);
            var notification = new UnityAPIService_Notification();
            var created = Completed(notification.CreateUnityAPISDK_FurtherActionsAfterTask);

            var service = Create(password, notification);

            Assert.False(await created);
            Assert.Equal(expected, await service.IsUnityApiSdkClientConnected());
            // With no SDK client, the creation task and the GSM call both come back faulted, yet
            // the call is still marked as finished.
            Assert.True((await service.WaitForUnityAPISDKClientCreation()).IsFaulted);
            var gsmData = await service.GetGSMDataAsync();
            Assert.True(gsmData.taskCompletion.IsFaulted && gsmData.hasGetGSMDataCallFinished);
            Assert.False(service.PeekGSMData(out _, out var gsmTask, out var gsmFinished));
            Assert.True(gsmTask.IsFaulted && gsmFinished.WaitOne(0));
            Assert.Contains("The SDK client could not be created", sandbox.Log);
        }
    }
}
