/*
 * Implements a single-request cmdlet for one site's endpoint usage summary, identified by the
 * mandatory GsmKey and KeyCode (also accepted as SiteKey). It returns early if the base helper can
 * serve the result from saved files. Otherwise it builds one request from the parameters, blocks
 * on the SkyStatus reporting client, saves the response as one JSON file and writes it to the
 * pipeline.
 */
using System;
using System.Management.Automation;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.SkyStatusReporting;

namespace Belnetia.UnityAPI.PowerShell.Commands.SkyStatus
{
	[Cmdlet("Get", "UnityAPISkyStatusReportingSiteEndpointsUsageSummary")]
	[Alias("Get-UnityAPISkyStatusReportingEndpointUsageSite")]
	public class GetUnityAPISkyStatusReportingSiteEndpointsUsageSummaryCommand : UnityAPICmdletBase
	{			
		#region Command Parameters
		
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public UnityAPISDKClient UnityAPIClient { get; set; }
	
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		public string GsmKey { get; set; }
 
		[Parameter(Mandatory = true, ValueFromPipeline = false)]
		[Alias("SiteKey")]
		public string KeyCode { get; set; }
	
		/// <summary>
		/// ReportType and EffectiveDate are optional; when omitted they reach the request as null.
		/// </summary>
		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public string ReportType { get; set; }

		[Parameter(Mandatory = false, ValueFromPipeline = false)]
		public DateTime? EffectiveDate { get; set; }
		
		#endregion
		
		protected override string SerialatorFilename { get => "GetUnityAPISkyStatusReportingSiteEndpointsUsageSummaryCommand"; }
	
		protected override void GetDataAndWriteToPipeline()
		{
			try
			{
				// Attempt serialization
				if (GetDataAndWriteToPipelineTryFromSerialator<SDK.Client.SkyStatusReporting.Models.GetSiteEndpointsUsageSummaryResponse>())
					return;
				
				SDK.Client.SkyStatusReporting.Models.GetSiteEndpointsUsageSummaryResponse response = null;
			
				ISkyStatusReportingClient SkyStatusReportingClient = UnityAPIClient.GetSkyStatusReportingClient();
				
				if (SkyStatusReportingClient == null)
					throw new Exception("SkyStatus client object could not be instantiated.");
			
				SDK.Client.SkyStatusReporting.Models.GetSiteEndpointsUsageSummaryRequest GetSkyStatusReportingSiteEndpointsUsageSummaryRequest = new SDK.Client.SkyStatusReporting.Models.GetSiteEndpointsUsageSummaryRequest()
				{
					GsmKey = GsmKey,
					KeyCode = KeyCode,
					ReportType = ReportType,
					EffectiveDate = EffectiveDate
				};

				response = SkyStatusReportingClient.GetSiteEndpointsUsageSummaryAsync(GetSkyStatusReportingSiteEndpointsUsageSummaryRequest, StopCmdletProcessing.Token).Result;
				
				// -1 is passed as the part number, while the paged commands pass 0, 1, 2 and so
				// on. Saving happens before WriteObject, so if the save throws, nothing is
				// written.
				PowerShell.Serialization.Serialator.Serialize(PowerShell.Serialization.Serialator.BuildFileName(SerialatorFilename, -1, "json"), response);
				
				WriteObject(response);
			}
			catch (AggregateException ex)
			{
				// Rethrows the first inner exception from the blocked .Result call instead of the
				// AggregateException wrapper.
				ex.Handle((x) =>
				{
					throw x;
				});
			}
			
		}
	}
}
