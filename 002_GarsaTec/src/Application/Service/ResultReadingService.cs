/*
 * Scans each subfolder of the runs folder for an Output/Result.json file, parses it into a
 * LastRunModel and caches the list. The constructor and Refresh both rebuild the cache. Each
 * rebuild fills a fresh list, then swaps it into LastRunModels under the lock, so readers see
 * either the old list or the new one. Folders without the file are skipped, and files that fail to
 * parse are logged and skipped. If the runs folder is missing, the cache keeps its previous
 * contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GarsaTec.Presentation.Model;
using GarsaTec.Infrastructure;

namespace GarsaTec.Application.Service
{
    /// <summary>
    /// Caching class that reads the result.json files of the previous runs
    /// from the runs folder.
    /// </summary>
    public class ResultReadingService
    {
        /// <summary>
        /// Guards the swap of LastRunModels against concurrent reads in GetLastRunList.
        /// </summary>
        private object _lock = new object();
        public List<LastRunModel> LastRunModels { get; private set; } = new List<LastRunModel>();

        public ResultReadingService()
        {
            LoadPreviousGeneratedResults();
        }

        public void Refresh()
        {
            LoadPreviousGeneratedResults();
        }

        public List<LastRunModel> GetLastRunList()
        {
            // An empty cache yields a new empty list instead of the cached instance.
            if (LastRunModels.Count > 0)
            {
                lock (_lock)
                {
                    // Hands out the cached list itself, shared with the service until the next
                    // reload replaces the reference.
                    return LastRunModels;
                }
            }
            return new List<LastRunModel>();
        }

        private void LoadPreviousGeneratedResults()
        {
            var folder = GetRunsFolderPath();
            if (!Directory.Exists(folder))
            {
                Logger.LogString("ResultReadingService: LoadPreviousGeneratedResults failed. Reason: " + folder + " folder does not exist!");
                return;
            }
            var list = new List<LastRunModel>();

            try
            {
                var folders = Directory.GetDirectories(folder);

                foreach (var f in folders)
                {
                    // For a run folder Runs/A this checks Runs/A/Output/Result.json.
                    var filePath = Path.Combine(f, GetOutputFileName());

                    if (File.Exists(filePath))
                    {
                        var runModel = new LastRunModel();
                        dynamic result;
                        try
                        {
                            result = JObject.Parse(File.ReadAllText(filePath));
                            double dur;
                            // If the TotalMilliseconds text does not parse, dur stays 0 and
                            // ElapsedTime becomes zero.
                            double.TryParse(result.Duration.TotalMilliseconds.ToString(), out dur);
                            runModel.Status = result.Status;
                            runModel.Date = result.Date;
                            runModel.ElapsedTime = TimeSpan.FromMilliseconds(dur);
                            runModel.OutputFolderPath = Path.Combine(f, "Output");

                            if (result.Type != null)
                            {
                                // The comparison ignores case, so "adhoc" or "AdHoc" becomes "Ad
                                // Hoc", while any other type text is kept as written.
                                if (string.Compare(result.Type.ToString(), "adhoc", true) == 0)
                                {
                                    runModel.Type = "Ad Hoc";
                                }
                                else
                                {
                                    runModel.Type = result.Type.ToString();
                                };
                            }
                            else
                            {
                                runModel.Type = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogString("ResultReadingService: LoadPreviousGeneratedResults failed. Reason: JsonConvert.DeserializeObject failed: " + ex.Message + " @folder: " + f);
                            // Skips adding the partly filled model for this folder.
                            continue;
                        }

                        list.Add(runModel);
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // An access error stops the scan, but runs already read are still published below.
                Logger.LogString("ResultReadingService: LoadPreviousGeneratedResults failed. Reason: " + ex.Message);
            }
            lock (_lock)
            {
                LastRunModels = list;
            }
        }

        protected static string GetRunsFolderPath()
        {
            return Path.Combine(GlobalHelpers.SettingsAndResultsDirectoryOfReportingTool, "Runs");
        }

        protected static string GetOutputFileName()
        {
            // Relative path, combined with each run folder in the loop.
            return Path.Combine("Output", "Result.json");
        }
    }
}
