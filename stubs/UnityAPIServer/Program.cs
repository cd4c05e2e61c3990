// A plain stand-in for the cloud management API and its auth server (and the app's version check
// service), which can't be had here. This is its command line: it starts StandInServer on
// 127.0.0.1 and runs until Ctrl+C.
//   dotnet run --project stubs/UnityAPIServer -- --port N --data DIR --client-id X --client-secret Y
//       --username U --password P [--token-lifetime SECONDS] [--sky-keycode K]
namespace UnityAPIServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                options[args[i].TrimStart('-')] = args[i + 1];
            }

            string[] required = { "data", "client-id", "client-secret", "username", "password" };
            if (required.Any(r => !options.ContainsKey(r)))
            {
                Console.Error.WriteLine("Usage: UnityAPIServer --data DIR --client-id X --client-secret Y --username U --password P [--port N] [--token-lifetime SECONDS] [--sky-keycode K]");
                return 2;
            }

            using var server = new StandInServer(options["data"], options["client-id"], options["client-secret"],
                options["username"], options["password"],
                options.TryGetValue("token-lifetime", out var lifetime) ? int.Parse(lifetime) : 3600,
                options.GetValueOrDefault("sky-keycode"));
            server.Start(options.TryGetValue("port", out var port) ? int.Parse(port) : 0);

            Console.WriteLine("Auth:        " + server.AuthBaseUri);
            Console.WriteLine("API:         " + server.ApiBaseUri);
            Console.WriteLine("Sky auth:    " + server.SkyAuthBaseUri);
            Console.WriteLine("Sky version: " + server.SkyVersionBaseUri);
            Console.WriteLine("Data:        " + server.DataFolder);
            Console.WriteLine("Ctrl+C stops it.");

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            stop.Wait();
            return 0;
        }
    }
}
