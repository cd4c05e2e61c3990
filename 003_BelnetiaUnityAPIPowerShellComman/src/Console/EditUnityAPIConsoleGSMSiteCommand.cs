/*
 * Edits a GSM console site by copying the cmdlet's parameters into one EditSiteRequest, sending it
 * through the console GSM client and writing the EditSiteResponse to the pipeline.
 * GetDataAndWriteToPipeline first asks the base class for a stored response of that type and
 * returns early if it gets one. Otherwise it fetches the client, blocks on the async call, saves
 * the result under the name from SerialatorFilename and then emits it. If the task fails, the
 * catch rethrows its inner exception instead of the AggregateException wrapper.
 */
using System.Management.Automation;
using System;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.PowerShell.Serialization;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.PowerShell.Commands.Console
{
    /// <summary>
    /// Registers the cmdlet under the name Edit-UnityAPIConsoleGSMSite.
    /// </summary>
    [Cmdlet(VerbsData.Edit, "UnityAPIConsoleGSMSite")]
    public class EditUnityAPIConsoleGSMSiteCommand : UnityAPICmdletBase
    {
        #region PARAMETERS

        /// <summary>
        /// The console GSM client is taken from this object on every call rather than kept in a
        /// field.
        /// </summary>
        [Parameter(Mandatory = true)]
        public UnityAPISDKClient UnityAPIClient { get; set; }

        [Parameter(Mandatory = true)]
        public System.String GsmKey { get; set; }

        [Parameter(Mandatory = true)]
        public System.String SiteId { get; set; }

        [Parameter(Mandatory = false)]
        public System.String SiteName { get; set; }

        /// <summary>
        /// Nullable, so leaving it out sends null in the request rather than 0; GlobalPolicies and
        /// GlobalOverrides work the same way.
        /// </summary>
        [Parameter(Mandatory = false)]
        public System.Nullable<System.Int32> Seats { get; set; }

        [Parameter(Mandatory = false)]
        public System.String Comments { get; set; }

        [Parameter(Mandatory = false)]
        public System.String BillingCycle { get; set; }

        [Parameter(Mandatory = false)]
        public System.String BillingDate { get; set; }

        [Parameter(Mandatory = false)]
        public System.Nullable<System.Boolean> GlobalPolicies { get; set; }

        [Parameter(Mandatory = false)]
        public System.Nullable<System.Boolean> GlobalOverrides { get; set; }

        [Parameter(Mandatory = false)]
        public System.String PolicyId { get; set; }

        [Parameter(Mandatory = false)]
        public System.String Emails { get; set; }

        /// <summary>
        /// Handed to the request as given, and null when the parameter is not supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        public EditSiteRequestModule[] Modules { get; set; }

        #endregion

        /// <summary>
        /// When the base lookup succeeds, the method returns before the client is touched, so no
        /// request is sent and nothing is saved again.
        /// </summary>
        protected override void GetDataAndWriteToPipeline()
        { try{
            //Lets attempt to retrieve and short-circuit the network call altogether
            if (GetDataAndWriteToPipelineTryFromSerialator<EditSiteResponse>()) return;

            var oConsoleGsmClient = UnityAPIClient.GetConsoleGsmClient();

            // This Exception is thrown directly rather than through a task, so it passes the
            // AggregateException catch untouched.
            if (null == oConsoleGsmClient) throw new Exception("Console client object could not be instantiated.");
              
            // .Result blocks until the call ends, and a failed task throws AggregateException.
            // Handle runs the lambda on the first inner exception, which throws it, so that
            // exception is what the caller sees.
            var result = oConsoleGsmClient.EditSiteAsync(
				                                         new EditSiteRequest(){GsmKey = GsmKey,SiteId = SiteId,SiteName = SiteName,Seats = Seats,Comments = Comments,BillingCycle = BillingCycle,BillingDate = BillingDate,GlobalPolicies = GlobalPolicies,GlobalOverrides = GlobalOverrides,PolicyId = PolicyId,Emails = Emails,Modules = Modules}
				, StopCmdletProcessing.Token).Result;

            // Saved before WriteObject, so if saving throws, nothing reaches the pipeline.
            Serialator.Serialize(Serialator.BuildFileName(SerialatorFilename), result);
			WriteObject(result);

		} catch (System.AggregateException ex) {  ex.Handle( (x) =>{ throw x;  });  }}
        /// <summary>
        /// Fixed per cmdlet; BuildFileName turns it into the file the response is saved to.
        /// </summary>
        protected override string SerialatorFilename {get { return "EditUnityAPIConsoleGSMSiteCommand";}}
    }
}
