// A plain stand-in for the cloud management API and its auth server (and the app's version check
// service), which can't be had here. It serves only what the SDK and the app's version check send:
// tokens for the account it was given, and the JSON answers a tester stored in its data folder.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Web;

namespace UnityAPIServer
{
    /// <summary>
    /// HTTP server on 127.0.0.1 with four prefixes: AUTH/ (POST token, form-encoded password and
    /// refresh_token grants), SERVICE/ (the management API: bearer token needed, GET answers
    /// stored files, other methods are recorded in requests.log), SKYAUTH/ (JSON sign-in of the
    /// version check) and SKYVERSION/ (GETs answered like SERVICE/ ones, sky token needed).
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly string _clientId, _clientSecret, _username, _password, _skyKeycode;
        private readonly int _tokenLifetimeSeconds;
        private readonly ConcurrentDictionary<string, DateTime> _accessTokens = new();
        private readonly ConcurrentDictionary<string, DateTime> _skyTokens = new();
        private readonly ConcurrentDictionary<string, bool> _refreshTokens = new();
        private readonly Dictionary<string, int> _answerCounts = new();
        private readonly object _fileLock = new();
        private HttpListener _listener;
        private static readonly JsonSerializerOptions LogOptions = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public StandInServer(string dataFolder, string clientId, string clientSecret, string username, string password,
            int tokenLifetimeSeconds = 3600, string skyKeycode = null)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            _clientId = clientId;
            _clientSecret = clientSecret;
            _username = username;
            _password = password;
            _tokenLifetimeSeconds = tokenLifetimeSeconds;
            _skyKeycode = skyKeycode;
        }

        public string DataFolder { get; }
        public int Port { get; private set; }
        public string AuthBaseUri => $"http://127.0.0.1:{Port}/AUTH/";
        public string ApiBaseUri => $"http://127.0.0.1:{Port}/SERVICE/";
        public string SkyAuthBaseUri => $"http://127.0.0.1:{Port}/SKYAUTH/";
        public string SkyVersionBaseUri => $"http://127.0.0.1:{Port}/SKYVERSION/";

        /// <summary>Starts listening on the given port, or on a free one when port is 0.</summary>
        public void Start(int port = 0)
        {
            // A free port is found by a probe; another socket may take it before the listener does, so try a few.
            for (int attempt = 1; ; attempt++)
            {
                Port = port;
                if (port == 0)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                }
                _listener = new HttpListener();
                _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
                try
                {
                    _listener.Start();
                    break;
                }
                catch (HttpListenerException) when (port == 0 && attempt < 5)
                {
                    _listener.Close();
                }
            }
            _ = Task.Run(AcceptLoop);
        }

        public void Dispose()
        {
            _listener?.Close();
        }

        private async Task AcceptLoop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string raw = request.RawUrl ?? "/";
            int q = raw.IndexOf('?');
            string path = (q < 0 ? raw : raw.Substring(0, q)).TrimStart('/');
            string query = q < 0 ? "" : raw.Substring(q + 1);
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            (int status, string answer) result;
            try
            {
                if (path == "AUTH/token" && request.HttpMethod == "POST")
                {
                    result = Token(body);
                }
                else if (path.StartsWith("SERVICE/", StringComparison.Ordinal))
                {
                    result = CheckBearer(request, _accessTokens) ?? Serve(request.HttpMethod, path.Substring("SERVICE/".Length), query, body);
                }
                else if (path.StartsWith("SKYAUTH/", StringComparison.Ordinal) && request.HttpMethod == "POST")
                {
                    result = SkyToken(body);
                }
                else if (path.StartsWith("SKYVERSION/", StringComparison.Ordinal) && request.HttpMethod == "GET")
                {
                    result = CheckBearer(request, _skyTokens) ?? Serve("GET", path, query, body);
                }
                else
                {
                    result = Error(404, "not_found", "Nothing is served at " + request.HttpMethod + " /" + path);
                }
            }
            catch (Exception ex)
            {
                result = Error(500, "server_error", ex.Message);
            }

            var response = context.Response;
            response.StatusCode = result.status;
            response.ContentType = "application/json";
            byte[] bytes = Encoding.UTF8.GetBytes(result.answer ?? "");
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        #region Tokens

        private (int, string) Token(string body)
        {
            var form = HttpUtility.ParseQueryString(body);
            if (form["client_id"] != _clientId || form["client_secret"] != _clientSecret)
            {
                return Error(401, "invalid_client", "Unknown client_id or wrong client_secret.");
            }

            switch (form["grant_type"])
            {
                case "password":
                    if (form["username"] != _username || form["password"] != _password)
                    {
                        return Error(400, "invalid_grant", "The user name or password is incorrect.");
                    }
                    break;
                case "refresh_token":
                    // A refresh token is good for one use; the answer carries its successor.
                    if (form["refresh_token"] == null || !_refreshTokens.TryRemove(form["refresh_token"], out _))
                    {
                        return Error(400, "invalid_grant", "The refresh token is unknown or already used.");
                    }
                    break;
                default:
                    return Error(400, "unsupported_grant_type", "grant_type must be password or refresh_token.");
            }

            string accessToken = NewToken();
            string refreshToken = NewToken();
            _accessTokens[accessToken] = DateTime.UtcNow.AddSeconds(_tokenLifetimeSeconds);
            _refreshTokens[refreshToken] = true;
            return (200, JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["access_token"] = accessToken,
                ["refresh_token"] = refreshToken,
                ["expires_in"] = _tokenLifetimeSeconds,
                ["token_type"] = "bearer",
            }));
        }

        private (int, string) SkyToken(string body)
        {
            string keycode = null;
            try
            {
                using var document = JsonDocument.Parse(body);
                if (document.RootElement.ValueKind == JsonValueKind.Object &&
                    document.RootElement.TryGetProperty("IDATA", out var idata) && idata.ValueKind == JsonValueKind.Object &&
                    idata.TryGetProperty("KEYCODE", out var value) && value.ValueKind == JsonValueKind.String)
                {
                    keycode = value.GetString();
                }
            }
            catch (JsonException)
            {
                return Error(400, "invalid_request", "The body is not JSON.");
            }

            if (string.IsNullOrEmpty(keycode) || (_skyKeycode != null && keycode != _skyKeycode))
            {
                return Error(401, "invalid_grant", "IDATA.KEYCODE is missing or not known.");
            }

            string token = NewToken();
            _skyTokens[token] = DateTime.UtcNow.AddSeconds(_tokenLifetimeSeconds);
            return (200, JsonSerializer.Serialize(new { IDATA = new { TOKEN = token } }));
        }

        /// <summary>Null when the request carries a live token from the given store, else the 401 answer.</summary>
        private static (int, string)? CheckBearer(HttpListenerRequest request, ConcurrentDictionary<string, DateTime> tokens)
        {
            string header = request.Headers["Authorization"];
            const string scheme = "Bearer ";
            if (header == null || !header.StartsWith(scheme, StringComparison.OrdinalIgnoreCase) ||
                !tokens.TryGetValue(header.Substring(scheme.Length).Trim(), out DateTime expiry))
            {
                return Error(401, "invalid_token", "The access token is missing or unknown.");
            }
            if (DateTime.UtcNow >= expiry)
            {
                return Error(401, "invalid_token", "The access token is an expired token.");
            }
            return null;
        }

        private static string NewToken()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
        }

        #endregion

        #region Stored answers

        private (int, string) Serve(string method, string path, string query, string body)
        {
            string logLine = JsonSerializer.Serialize(new { method, path, query, body }, LogOptions);
            lock (_fileLock)
            {
                Directory.CreateDirectory(DataFolder);
                File.AppendAllText(Path.Combine(DataFolder, "requests.log"), logLine + "\n");
            }

            if (method == "GET")
            {
                string withQuery = DataFile(path + "@" + query + ".json");
                string plain = DataFile(path + ".json");
                string file = query.Length > 0 && File.Exists(withQuery) ? withQuery : plain;
                if (!File.Exists(file))
                {
                    return Error(404, "not_found", "No answer is stored for GET " + path + (query.Length > 0 ? "?" + query : "") + ".");
                }
                return Answer(file);
            }

            string answerFile = DataFile(path + "." + method + ".json");
            return File.Exists(answerFile) ? Answer(answerFile) : (200, "");
        }

        /// <summary>The stored file's text, with the status its .status sibling names for this request (200 when none).</summary>
        private (int, string) Answer(string file)
        {
            int status = 200;
            string statusFile = file + ".status";
            lock (_fileLock)
            {
                if (File.Exists(statusFile))
                {
                    string[] codes = File.ReadAllText(statusFile).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                    _answerCounts.TryGetValue(file, out int count);
                    _answerCounts[file] = count + 1;
                    if (codes.Length > 0)
                    {
                        status = int.Parse(codes[Math.Min(count, codes.Length - 1)]);
                    }
                }
                return (status, File.ReadAllText(file));
            }
        }

        private string DataFile(string relative)
        {
            return Path.Combine(DataFolder, relative.Replace('/', Path.DirectorySeparatorChar));
        }

        private static (int, string) Error(int status, string error, string description)
        {
            return (status, JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["statusCode"] = status,
                ["error"] = error,
                ["error_description"] = description,
            }));
        }

        #endregion
    }
}
