namespace Belnetia.ExcelFileWrapper.PowerShell.Commands
{
    /// <summary>
    /// Holds campaign totals for one email as plain properties; every total is a non-nullable int,
    /// so an unset count reads as zero.
    /// </summary>
    public class WSATActivityReportTargetUser
    {
        public string Email { get; set; }
        public int TotalWSATCampaigns { get; set; }
        public int TotalPhishingCampaigns { get; set; }
        public int TotalTrainingCampaigns { get; set; }
        public int TotalPhishingClicked { get; set; }
        public int TotalTrainingCompleted { get; set; }
    }
}
