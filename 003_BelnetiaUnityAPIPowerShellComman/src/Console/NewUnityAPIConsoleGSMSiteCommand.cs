/*
 * Creates a site through the console client's CreateSiteAsync call. The parameter set maps one to
 * one onto CreateSiteRequest. Nullable and array parameters pass through as null when omitted,
 * while value-type parameters always carry a value. The method follows the shared order: it tries
 * the base-class serializer first, then makes the client call and serializes the response. It
 * writes to the pipeline only after serialization, and failures inside the task are unwrapped from
 * their AggregateException.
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
    [Cmdlet(VerbsCommon.New, "UnityAPIConsoleGSMSite")]
    public class NewUnityAPIConsoleGSMSiteCommand : UnityAPICmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public UnityAPISDKClient UnityAPIClient { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string GsmKey { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string SiteName { get; set; }
        /// <summary>
        /// Seats is a mandatory int, so it must be bound explicitly; there is no implicit zero as
        /// there would be for an optional int.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public int Seats { get; set; }
        /// <summary>
        /// Comments and Emails are mandatory strings; PowerShell rejects null or empty values for
        /// mandatory string parameters unless they are explicitly allowed.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string Comments { get; set; }
        /// <summary>
        /// BillingCycle and BillingDate are plain strings; no format is checked here, and whatever
        /// is bound is copied into the request as is.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string BillingCycle { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string BillingDate { get; set; }
        /// <summary>
        /// These Nullable&lt;bool&gt; switches keep three states: true, false, or null when
        /// omitted, and null is what the request receives in the last case.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<bool> GlobalPolicies { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<bool> GlobalOverrides { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public string PolicyId { get; set; }
        [Parameter(Mandatory = true, ValueFromPipeline = false)]
        public string Emails { get; set; }
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public Nullable<bool> Trial { get; set; }
        /// <summary>
        /// An omitted Modules array stays null in the request rather than becoming an empty array.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false)]
        public CreateSiteRequestModule[] Modules { get; set; }

        protected override string SerialatorFilename
        {
            get { return "NewUnityAPIConsoleGSMSiteCommand"; }
        }

        protected override void GetDataAndWriteToPipeline()
        {
            try
            {
                // When the serializer check succeeds, the rest of the method, including the site
                // creation call, is skipped.
                if (GetDataAndWriteToPipelineTryFromSerialator<CreateSiteResponse>()) { return; }
                
                CreateSiteResponse response = null;

                Belnetia.UnityAPI.SDK.Client.ConsoleGsm.IConsoleGsmClient client = UnityAPIClient.GetConsoleGsmClient();
                if (client == null) 
                {
                    throw new Exception("Console client object could not be instantiated.");
                }

                // Each property is copied straight from the parameter of the same name; no
                // defaults or validation are added at this point.
                var request = new Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.CreateSiteRequest 
                { 
                    GsmKey = GsmKey,
                    SiteName = SiteName,
                    Seats = Seats,
                    Comments = Comments,
                    BillingCycle = BillingCycle,
                    BillingDate = BillingDate,
                    GlobalPolicies = GlobalPolicies,
                    GlobalOverrides = GlobalOverrides,
                    PolicyId = PolicyId,
                    Emails = Emails,
                    Trial = Trial,
                    Modules = Modules
                    
                };
                // The call is awaited with .Result, so exceptions from the task arrive wrapped in
                // an AggregateException.
                response = client.CreateSiteAsync(request, StopCmdletProcessing.Token).Result;

                // The response is serialized before WriteObject, so a serializer failure stops the
                // object from reaching the pipeline.
                Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), response);
                WriteObject(response);
            }
            catch (AggregateException aggregateException)
            {
                // The lambda never returns, so the first inner exception is rethrown as itself and
                // no later inner exceptions are examined.
                aggregateException.Handle((x) => 
                {
                    throw x;
                }); 
            }
        }
    }
}
