/*
 * Builds an authenticated UnityAPI SDK client from a user credential and a client credential, then
 * writes it to the pipeline, where the Console cmdlets accept it as their UnityAPIClient
 * parameter. Both user names lose a leading prefix, and the user agent gets this module's name and
 * version appended. Server URIs come from environment variables, with fixed fallbacks. The
 * password sign-in is waited on synchronously, so failures arrive wrapped and are unwrapped before
 * they leave the cmdlet.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Helpers;

namespace Belnetia.UnityAPI.PowerShell.Commands.Auth
{
    [Cmdlet( VerbsCommon.Get, "UnityAPIClient")]
    public class GetUnityAPIClientCommand : UnityAPICmdletBase
    {
        [Parameter( Mandatory = true, ValueFromPipeline = false)]
        public PSCredential UserCredentials { get; set; }
        [Parameter( Mandatory = true, ValueFromPipeline = false)]
        public PSCredential ClientCredentials { get; set; }
        [Parameter( Mandatory = true, ValueFromPipeline = false)]
        public string UserAgent { get; set; }

        protected override string SerialatorFilename => "";

        protected override void GetDataAndWriteToPipeline()
        {
            var version = ObjectUtilities.GetAssemblyVersionString();

            try
            {
                var parsedClientName = ClientCredentials.UserName;
                var parsedUserName = UserCredentials.UserName;
                var netBiosPrefix = "NetBiosUserName\\";
                // The caller's text, a space, then the module agent name, a slash and the assembly
                // version, e.g. "MyTool/2.0 UnityAPIPowerShellCmdletNetStandard/" followed by the
                // version string.
                var userAgent = $"{UserAgent + " " + GlobalConstants.UserAgent + "/" + version}";
                
                // The match ignores case and only the prefix is cut, so "NETBIOSUSERNAME\svc"
                // becomes "svc"; names without the prefix pass through unchanged.
                if(parsedClientName.StartsWith(netBiosPrefix, true, null))
                    parsedClientName = parsedClientName.Substring(netBiosPrefix.Length, parsedClientName.Length - netBiosPrefix.Length);
                if(parsedUserName.StartsWith(netBiosPrefix, true, null))
                    parsedUserName = parsedUserName.Substring(netBiosPrefix.Length, parsedUserName.Length - netBiosPrefix.Length);

                // The environment variables point the client at another server; unset, the
                // service's own URIs are used.
                var apiURL = Environment.GetEnvironmentVariable("UNITYAPI_API_SERVER_BASE_URI") ?? "https://api.example/SERVICE/";
                var authUrl = Environment.GetEnvironmentVariable("UNITYAPI_AUTH_SERVER_BASE_URI") ?? "https://api.example/AUTH/";
                var tokenExpirationTime = 5;

                // .Result blocks until sign-in finishes; any failure surfaces as an
                // AggregateException, which is handled below.
                var sdkClient = new UnityAPISDKClient(UnityAPISDKCredentials
                        .CreateFromPasswordAuthenticationAsync(authUrl, apiURL,
                            parsedClientName, 
                            ObjectUtilities.ConvertSecureToPlainString(ClientCredentials.GetNetworkCredential().SecurePassword),
                            parsedUserName,
                            ObjectUtilities.ConvertSecureToPlainString(UserCredentials.GetNetworkCredential().SecurePassword),
                            new string[] {"*"}, userAgent, tokenExpirationTime ).Result, true);

                this.WriteObject(sdkClient);
            }
            catch (AggregateException e)
            {
                // Handle runs the lambda on each inner exception; throwing from it rethrows the
                // first inner exception itself, so callers see the real error rather than the
                // wrapper.
                e.Handle(x => { throw x; });
            }
        }
    }
}
