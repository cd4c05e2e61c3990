using System;
using System.Collections.Generic;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.SDK.Client.Console.Model
{
    /// <summary>
    /// This class represents a singular campaign, as found in the response of TrainingCampaignsReport.
    /// See <see cref="GetSiteWsatTrainingCampaignsActivityResponseCampaign"/> for more information.
    /// </summary>
    public class GetWSATGSMSiteTrainingCampaignsResponse_Campaign
    {
        /// <summary>
        /// Allows casting a <see cref="GetSiteWsatTrainingCampaignsActivityResponseCampaign"/> as an <see cref="GetWSATGSMSiteTrainingCampaignsResponse_Campaign"/>.
        /// </summary>
        public static explicit operator GetWSATGSMSiteTrainingCampaignsResponse_Campaign( GetSiteWsatTrainingCampaignsActivityResponseCampaign campaign )
        {
            // The cast forwards to the factory method, so a null campaign throws
            // ArgumentNullException.
            return FromGetSiteWsatTrainingCampaignsActivityResponseCampaign( campaign );
        }

        /// <summary>
        /// Copies all properties of a <see cref="GetSiteWsatTrainingCampaignsActivityResponseCampaign"/> into a new <see cref="GetWSATGSMSiteTrainingCampaignsResponse_Campaign"/>.
        /// </summary>
        /// <param name="campaign">The campaign you want to convert.</param>
        /// <returns>A constructed <see cref="GetWSATGSMSiteTrainingCampaignsResponse_Campaign"/>.</returns>
        public static GetWSATGSMSiteTrainingCampaignsResponse_Campaign FromGetSiteWsatTrainingCampaignsActivityResponseCampaign( GetSiteWsatTrainingCampaignsActivityResponseCampaign campaign )
        {
            // The check comes first so that a missing campaign is reported by parameter name
            // before any read.
            if ( campaign == null )
            {
                throw new ArgumentNullException( "campaign" );
            }
            // TargetUsers overwrites the default empty list with the source value; if the source
            // holds null, the property ends up null rather than empty.
            return new GetWSATGSMSiteTrainingCampaignsResponse_Campaign
            {
                SiteId = campaign.SiteId,
                SiteName = campaign.SiteName,
                CampaignName = campaign.CampaignName,
                LaunchDate = campaign.LaunchDate,
                TotalUsers = campaign.TotalUsers,
                TotalComplete = campaign.TotalComplete,
                TargetUsers = campaign.TargetUsers
            };
        }

        /// <summary>Copy of GetSiteWsatTrainingCampaignsActivityResponseCampaign.SiteId.</summary>
        public string SiteId { get; private set; }

        /// <summary>Copy of GetSiteWsatTrainingCampaignsActivityResponseCampaign.SiteName.</summary>
        public string SiteName { get; private set; }

        /// <summary>Copy of GetSiteWsatTrainingCampaignsActivityResponseCampaign.CampaignName.</summary>
        public string CampaignName { get; private set; }

        /// <summary>Copy of GetSiteWsatTrainingCampaignsActivityResponseCampaign.LaunchDate.</summary>
        public DateTime? LaunchDate { get; private set; }

        /// <summary>Copy of GetSiteWsatTrainingCampaignsActivityResponseCampaign.TotalUsers.</summary>
        public int TotalUsers { get; private set; }

        /// <summary>Copy of GetSiteWsatTrainingCampaignsActivityResponseCampaign.TotalComplete.</summary>
        public int TotalComplete { get; private set; }

        /// <summary>
        /// Copy of GetSiteWsatTrainingCampaignsActivityResponseCampaign.TargetUsers. Used for easier iteration.
        /// </summary>
        public IEnumerable<GetSiteWsatTrainingCampaignsActivityResponseCampaignTargetUser> TargetUsers { get; private set; } = new List<GetSiteWsatTrainingCampaignsActivityResponseCampaignTargetUser>();
    }
}
