// The SDK's example: signs in, then prints the sites of a GSM.
//   dotnet run --project examples/SdkExample -- AUTH_URI API_URI CLIENT_ID CLIENT_SECRET USERNAME PASSWORD GSM_KEY
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

if (args.Length != 7)
{
    Console.Error.WriteLine("Usage: SdkExample AUTH_URI API_URI CLIENT_ID CLIENT_SECRET USERNAME PASSWORD GSM_KEY");
    return 2;
}

var credentials = await UnityAPISDKCredentials.CreateFromPasswordAuthenticationAsync(
    args[0], args[1], args[2], args[3], args[4], args[5], new[] { "*" }, "SdkExample/1.0");

using var client = new UnityAPISDKClient(credentials);
var sites = await client.GetConsoleGsmClient().GetSitesAsync(new GetSitesRequest { GsmKey = args[6] });

Console.WriteLine($"{sites.TotalCount} site(s) of {sites.ParentDescription}:");
foreach (var site in sites.Sites)
{
    Console.WriteLine($"  {site.SiteName,-24} {site.AccountKeyCode,-20} endpoints: {site.TotalEndpoints,4}  {(site.Deactivated ? "deactivated" : site.Suspended ? "suspended" : "active")}");
}
return 0;
