/*
 * Moves endpoints of a site between groups through the console client's SetSiteEndpointsGroupAsync
 * call. The flow is the shared cmdlet pattern. The base-class serializer check may end the call
 * early. Otherwise a console client is obtained and a SetSiteEndpointsGroupRequest is filled from
 * the parameters. That request is sent and awaited synchronously, and the response is serialized
 * and then written to the pipeline.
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
    [Cmdlet(VerbsCommon.Move, "UnityAPIConsoleGSMSiteEndpoints")]
    public class MoveUnityAPIConsoleGSMSiteEndpointsCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteId { get; set; }
        /// <summary>
        /// EndpointsList and SourceGroupId are optional strings and reach the request as null when
        /// omitted; TargetGroupId is the only group id PowerShell insists on.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string EndpointsList { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string SourceGroupId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string TargetGroupId { get; set; }
        /// <summary>
        /// Inheritance is a plain int, not nullable, so it is always sent; when omitted it carries
        /// 0 rather than null.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public int Inheritance { get; set; }

        protected override string SerialatorFilename
        {
            get { return "MoveUnityAPIConsoleGSMSiteEndpointsCommand"; }
        }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // A true result means the response was handled by the base class, and the method
                // returns before any client is created.
                if (GetDataAndWriteToPipelineTryFromSerialator<SetSiteEndpointsGroupResponse>()) { return; }
                
                SetSiteEndpointsGroupResponse response = null;

                Belnetia.UnityAPI.SDK.Client.ConsoleGsm.IConsoleGsmClient client = UnityAPIClient.GetConsoleGsmClient();
                // A null client raises a plain Exception, which is outside the AggregateException
                // catch below and so propagates directly.
                if (client == null) 
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                var request = new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.SetSiteEndpointsGroupRequest 
                { 
                    GsmKey = GsmKey,
                    SiteId = SiteId,
                    EndpointsList = EndpointsList,
                    SourceGroupId = SourceGroupId,
                    TargetGroupId = TargetGroupId,
                    Inheritance = Inheritance
                    
                };
                // Blocking on .Result keeps the cmdlet synchronous; the StopCmdletProcessing token
                // is the only cancellation handed to the call.
                response = client.SetSiteEndpointsGroupAsync(request, StopCmdletProcessing.Token).Result;

                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response);
                WriteObject(response);
            }
            catch (AggregateException aggregateException)
            {
                // Throwing inside Handle rethrows the first inner exception itself instead of the
                // AggregateException wrapper.
                aggregateException.Handle((x) => 
                {
                    throw x;
                }); 
            }
        }
    }
}
