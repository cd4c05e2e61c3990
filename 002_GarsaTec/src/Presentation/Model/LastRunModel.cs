using System;

namespace GarsaTec.Presentation.Model
{
    /// <summary>
    /// One past report run, read by ResultReadingService from the run's Output\Result.json.
    /// </summary>
    public class LastRunModel
    {
        public string Status { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan ElapsedTime { get; set; }
        public string OutputFolderPath { get; set; }
        /// <summary>
        /// "Ad Hoc" for a run started by hand, otherwise the type as stored.
        /// </summary>
        public string Type { get; set; }
    }
}
