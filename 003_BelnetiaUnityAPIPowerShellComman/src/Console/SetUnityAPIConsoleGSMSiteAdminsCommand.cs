/*
 * Replaces or sets the administrators of a site by sending a SetSiteAdminsRequest through the
 * console client. The array of admin entries is bound as a mandatory parameter and copied into the
 * request unchanged. Control follows the shared cmdlet order: serializer check, client lookup, a
 * blocking async call, serialization, and then the pipeline write.
 */
using System;
using System.Management.Automation;
using System.Collections.Concurrent;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.PowerShell.Serialization;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    [Cmdlet(VerbsCommon.Set, "UnityAPIConsoleGSMSiteAdmins")]
    public class SetUnityAPIConsoleGSMSiteAdminsCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteId { get; set; }
        /// <summary>
        /// As a mandatory array, Admins is rejected by PowerShell when null or empty unless empty
        /// collections are explicitly allowed, so at least one entry reaches the request.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public SetSiteAdminsRequestAdmin[] Admins { get; set; }

        protected override string SerialatorFilename
        {
            get { return "SetUnityAPIConsoleGSMSiteAdminsCommand"; }
        }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // A true result ends the method before any admin change is sent.
                if (GetDataAndWriteToPipelineTryFromSerialator<SetSiteAdminsResponse>()) { return; }
                
                SetSiteAdminsResponse response = null;

                Belnetia.UnityAPI.SDK.Client.ConsoleGsm.IConsoleGsmClient client = UnityAPIClient.GetConsoleGsmClient();
                // A null client throws a plain Exception, which propagates because only
                // AggregateException is caught.
                if (client == null) 
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                // The request holds the same array reference that was bound, not a copy.
                var request = new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.SetSiteAdminsRequest 
                { 
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    Admins = Admins
                    
                };
                // The method blocks on SetSiteAdminsAsync through .Result, so errors from the task
                // arrive wrapped.
                response = client.SetSiteAdminsAsync(request, StopCmdletProcessing.Token).Result;

                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response);
                WriteObject(response);
            }
            catch (AggregateException aggregateException)
            {
                // Handle's lambda throws the first inner exception, which replaces the
                // AggregateException with the underlying error.
                aggregateException.Handle((x) => 
                {
                    throw x;
                }); 
            }
        }
    }
}
