/*
 * Implements a cmdlet that fetches the WSAT usage summary for one site, keyed by GsmKey and
 * KeyCode (alias SiteKey), with optional ReportType and EffectiveDate. It first tries the base
 * class's saved-file path and stops if that succeeds. Otherwise it gets the reporting client,
 * sends one request, saves the response to a single JSON file and emits it.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
	[Cmdlet("Get", "UnityAPISkyStatusReportingSiteWSATUsageSummary")]
	[Alias("Get-UnityAPISkyStatusReportingWSATUsageSite")]
	public class GetUnityAPISkyStatusReportingSiteWSATUsageSummaryCommand : UnityAPICmdletBase
	{			
		#region Command Parameters
		
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public UnityAPISDKClient UnityAPIClient { get; set; }
	
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public string GsmKey { get; set; }
 
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		[Alias("SiteKey")]
		public string KeyCode { get; set; }
	
		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public string ReportType { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public DateTime? EffectiveDate { get; set; }
		
		#endregion
		
		protected override string SerialatorFilename { get => "GetUnityAPISkyStatusReportingSiteWSATUsageSummaryCommand"; }
	
		protected override void GetDataAndWriteToPipeline()
		{
			try
			{
				// Attempt serialization
				if (GetDataAndWriteToPipelineTryFromSerialator<SDK.Client.SkyStatusReporting.Models.GetSiteWsatUsageSummaryResponse>())
					return;
				
				SDK.Client.SkyStatusReporting.Models.GetSiteWsatUsageSummaryResponse response = null;
			
				ISkyStatusReportingClient SkyStatusReportingClient = UnityAPIClient.GetSkyStatusReportingClient();
				
				// This is checked before the request is built. The plain Exception it throws
				// escapes the AggregateException catch.
				if (SkyStatusReportingClient == null)
					throw new Exception("SkyStatus client object could not be instantiated.");
			
				SDK.Client.SkyStatusReporting.Models.GetSiteWsatUsageSummaryRequest GetSkyStatusReportingSiteWSATUsageSummaryRequest = new SDK.Client.SkyStatusReporting.Models.GetSiteWsatUsageSummaryRequest()
				{
					GsmKey = GsmKey,
					KeyCode = KeyCode,
					ReportType = ReportType,
					EffectiveDate = EffectiveDate
				};

				// Blocking on .Result makes the cmdlet wait for the one response. Any service
				// fault surfaces as an AggregateException, handled below.
				response = SkyStatusReportingClient.GetSiteWsatUsageSummaryAsync(GetSkyStatusReportingSiteWSATUsageSummaryRequest, StopCmdletProcessing.Token).Result;
				
				// Uses part number -1 rather than the 0-based page numbers the paged commands use.
				PowerShell.Serialization.Serialator.Serialize(PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, -1, "json"), response);
				
				WriteObject(response);
			}
			catch (AggregateException ex)
			{
				// Handle calls the lambda for each inner exception. Throwing at the first one ends
				// Handle and propagates that exception.
				ex.Handle((x) =>
				{
					throw x;
				});
			}
			
		}
	}
}
