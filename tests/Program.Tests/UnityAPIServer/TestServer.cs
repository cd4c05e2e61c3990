using System.Text.Json;
using Belnetia.UnityAPI.SDK.Client;
using UnityAPIServer;

namespace Program.Tests.UnityAPIServer
{
    /// <summary>
    /// Starts the stand-in server (stubs/UnityAPIServer) in-process on a free 127.0.0.1 port with a
    /// fresh temp data folder, for any test that needs the management API, its auth server or the
    /// version check service.
    ///   new TestServer(tokenLifetimeSeconds = 3600): started; the account is ClientId, ClientSecret,
    ///       UserName, Password; the version check accepts IDATA.KEYCODE == SkyKeycode.
    ///   Server: the StandInServer; DataFolder; AuthBaseUri, ApiBaseUri, SkyAuthBaseUri, SkyVersionBaseUri
    ///       ("http://127.0.0.1:PORT/AUTH/", ".../SERVICE/", ".../SKYAUTH/", ".../SKYVERSION/").
    ///   Store(file, json, status): writes DataFolder/file (a GET answer "api/....json", a POST answer
    ///       "api/....POST.json", a version "SKYVERSION/....json"), and file + ".status" when status is
    ///       given (e.g. "503,200").
    ///   Requests(): the lines of requests.log (method, path, query, body) as JsonElements.
    ///   Connect(numErrorRetries, autoRefresh): an SDK client signed in with the account.
    ///   Dispose(): stops the server and deletes the data folder.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        public const string ClientId = "test-client";
        public const string ClientSecret = "test-secret";
        public const string UserName = "admin@example.test";
        public const string Password = "P@ssw0rd!";
        public const string SkyKeycode = "TEST-KEYCODE-0001";

        public TestServer(int tokenLifetimeSeconds = 3600)
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            Server = new StandInServer(DataFolder, ClientId, ClientSecret, UserName, Password, tokenLifetimeSeconds, SkyKeycode);
            Server.Start();
        }

        public StandInServer Server { get; }
        public string DataFolder { get; }
        public string AuthBaseUri => Server.AuthBaseUri;
        public string ApiBaseUri => Server.ApiBaseUri;
        public string SkyAuthBaseUri => Server.SkyAuthBaseUri;
        public string SkyVersionBaseUri => Server.SkyVersionBaseUri;

        public void Store(string relativeFile, string json, string status = null)
        {
            string path = Path.Combine(DataFolder, relativeFile);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, json);
            if (status != null)
            {
                File.WriteAllText(path + ".status", status);
            }
        }

        public List<JsonElement> Requests()
        {
            string log = Path.Combine(DataFolder, "requests.log");
            return File.Exists(log)
                ? File.ReadAllLines(log).Select(l => JsonDocument.Parse(l).RootElement).ToList()
                : new List<JsonElement>();
        }

        public async Task<UnityAPISDKClient> Connect(int numErrorRetries = 5, bool autoRefresh = true)
        {
            var credentials = await UnityAPISDKCredentials.CreateFromPasswordAuthenticationAsync(AuthBaseUri, ApiBaseUri,
                ClientId, ClientSecret, UserName, Password, new[] { "*" }, "ProgramTests/1.0", numErrorRetries);
            return new UnityAPISDKClient(credentials, autoRefresh);
        }

        public void Dispose()
        {
            Server.Dispose();
            try
            {
                Directory.Delete(DataFolder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
