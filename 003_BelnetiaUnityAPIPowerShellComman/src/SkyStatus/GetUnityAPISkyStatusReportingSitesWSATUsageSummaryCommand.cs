/*
 * Implements a cmdlet for the WSAT usage summary of the sites under a GsmKey. Saved data from the
 * base helper is preferred. Only when that path is not taken does it build one request, wait for
 * the SkyStatus reporting client's reply, save the reply to one JSON file and write it to the
 * pipeline.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
	[Cmdlet("Get", "UnityAPISkyStatusReportingSitesWSATUsageSummary")]
	[Alias("Get-UnityAPISkyStatusReportingWSATUsageSites")]
	public class GetUnityAPISkyStatusReportingSitesWSATUsageSummaryCommand : UnityAPICmdletBase
	{			
		
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public UnityAPISDKClient UnityAPIClient { get; set; }
	
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public string GsmKey { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public string ReportType { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public DateTime? EffectiveDate { get; set; }
		
		protected override string SerialatorFilename { get => "GetUnityAPISkyStatusReportingSitesWSATUsageSummaryCommand"; }
	
		protected override void GetDataAndWriteToPipeline()
		{
			try
			{
				// Attempt serialization
				if (GetDataAndWriteToPipelineTryFromSerialator<SDK.Client.SkyStatusReporting.Models.GetSitesWsatUsageSummaryResponse>())
					return;
				
				SDK.Client.SkyStatusReporting.Models.GetSitesWsatUsageSummaryResponse response = null;
			
				ISkyStatusReportingClient SkyStatusReportingClient = UnityAPIClient.GetSkyStatusReportingClient();
				
				// A null client stops the cmdlet with a plain Exception before any request is
				// made, and the catch below does not handle it.
				if (SkyStatusReportingClient == null)
					throw new Exception("SkyStatus client object could not be instantiated.");
			
				// No KeyCode is set here. The request carries only GsmKey and the two optional
				// parameters, which are null when omitted.
				SDK.Client.SkyStatusReporting.Models.GetSitesWsatUsageSummaryRequest GetSkyStatusReportingSitesWSATUsageSummaryRequest = new SDK.Client.SkyStatusReporting.Models.GetSitesWsatUsageSummaryRequest()
				{
					GsmKey = GsmKey,
					ReportType = ReportType,
					EffectiveDate = EffectiveDate
				};

				response = SkyStatusReportingClient.GetSitesWsatUsageSummaryAsync(GetSkyStatusReportingSitesWSATUsageSummaryRequest, StopCmdletProcessing.Token).Result;
				
				// Saving comes before writing, so if saving throws, nothing reaches the pipeline.
				PowerShell.Serialization.Serialator.Serialize(PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, -1, "json"), response);
				
				WriteObject(response);
			}
			catch (AggregateException ex)
			{
				// Unwraps the AggregateException from .Result by throwing its first inner
				// exception.
				ex.Handle((x) =>
				{
					throw x;
				});
			}
			
		}
	}
}
