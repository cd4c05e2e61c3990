/*
 * The base class holds step counts and an overall caption. ProgressIndicatorPS turns them into one
 * reused PowerShell ProgressRecord, which it passes to a WriteProgress delegate. Callers set
 * TotalSteps and CurrentStep, then call UpdateProgress.
 */
using System.Management.Automation;

namespace Belnetia.ExcelFileWrapper.PowerShell.Wrappers
{
    public abstract class ProgressIndicator
    {
        public abstract void UpdateProgress(string currentOperation);

        public int TotalSteps { get; set; }
        public int CurrentStep { get; set; }
        public string OverallProgress { get; set; }

        public ProgressIndicator(string overallProgress)
        {
            OverallProgress = overallProgress;
        }
    }

    public class ProgressIndicatorPS : ProgressIndicator
    {
        public ProgressRecord ProgressRecordPS { get; protected set; }
        public delegate void WriteProgressDelegate(ProgressRecord progressRecord);
        public WriteProgressDelegate WriteProgress { get; protected set; }
        public int ActivityId { get; protected set; }

        public ProgressIndicatorPS(WriteProgressDelegate progressDelegate, int activityId, string overallProgress)
            : base(overallProgress)
        {
            ActivityId = activityId;
            ProgressRecordPS = new ProgressRecord(activityId, overallProgress, "Initializing");
            WriteProgress = progressDelegate;
        }

        public override void UpdateProgress(string currentOperation)
        {
            ProgressRecordPS.CurrentOperation = currentOperation;
            // Integer percentage: 3 of 8 steps gives 37, and zero total steps counts as complete.
            ProgressRecordPS.PercentComplete = TotalSteps == 0 ? 100 : 100 * CurrentStep / TotalSteps;
            // At 100 percent the record is marked Completed, which tells PowerShell to remove the
            // progress bar.
            if (ProgressRecordPS.PercentComplete == 100)
            {
                ProgressRecordPS.RecordType = ProgressRecordType.Completed;
            }

            //Render the Progress GUI
            WriteProgress(ProgressRecordPS);
        }
    }
}
