/*
 * Finds report templates by reading a Manifest.json from each immediate subfolder of the Templates
 * folder in the reporting tool's directory, then merges that list into the application settings'
 * template list and saves the settings. The constructor runs the load, so a new instance always
 * has a scanned list. Settings entries are matched to manifests by report name, ignoring case, and
 * by version. Entries with no match are dropped, matched ones are refreshed and unmatched
 * manifests are added.
 */
using GarsaTec.Application.Model;
using GarsaTec.Infrastructure;
using GarsaTec.Presentation.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GarsaTec.Application.Service
{
    public class TemplateReadingService
    {
        /// <summary>
        /// Loading builds a separate list and swaps it in under _lock rather than adding to this
        /// list in place.
        /// </summary>
        public List<TemplateManifestModel> TemplateManifests { get; private set; } = new List<TemplateManifestModel>();
        private object _lock = new object();

        public TemplateReadingService()
        {
            LoadTemplateManifests();
        }

        public void LoadTemplateManifests()
        {
            // Only a non-empty list blocks a reload, so if an earlier scan found no manifests, a
            // later call scans again.
            if (TemplateManifests.Count > 0)
            {
                Logger.LogString("TemplateReadingService: LoadSettings failed. Reason: Manifest templates were previously read!");
                return;
            }

            if (!Directory.Exists(GetTemplatesFolderPath()))
            {
                // With the folder missing, TemplateManifests is still empty, so this save removes
                // every template entry from the settings.
                SaveTemplateManifests();
                Logger.LogString("TemplateReadingService: LoadSettings failed. Reason: " + GetTemplatesFolderPath() + " folder does not exist!");
                return;
            }

            var templateManifests = new List<TemplateManifestModel>();
            try
            {
                // Only direct subfolders are scanned, and a subfolder without Manifest.json is
                // skipped without logging.
                var directories = Directory.GetDirectories(GetTemplatesFolderPath());
                for (int i = 0; i < directories.Length; i++)
                {
                    if (File.Exists(Path.Combine(directories[i], "Manifest.json")))
                    {
                        var temp = new TemplateManifestModel();
                        try
                        {
                            // A manifest that fails to parse, or parses to null, is logged and
                            // skipped while the other folders still load.
                            temp = JsonConvert.DeserializeObject<TemplateManifestModel>(File.ReadAllText(Path.Combine(directories[i], "Manifest.json")));
                        }
                        catch (Exception ex)
                        {
                            Logger.LogString("TemplateReadingService: LoadSettings failed. Reason: JsonConvert.DeserializeObject failed: " + ex.Message + " @folder: " + directories[i]);
                            continue;
                        }
                        if (temp == null)
                        {
                            Logger.LogString("TemplateReadingService: LoadSettings failed. Reason: JsonConvert.DeserializeObject returned no manifest @folder: " + directories[i]);
                            continue;
                        }
                        temp.FolderPath = directories[i];
                        // Size sums the byte lengths of every file in the folder and its nested
                        // folders, the manifest included.
                        temp.Size = GetDirectorySize(directories[i]);
                        templateManifests.Add(temp);
                    }
                }
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.LogString("TemplateReadingService: LoadSettings failed. Reason: " + e.Message);
            }
            // An access error ends the scan early, but the manifests already collected are still
            // published and saved.
            lock (_lock)
            {
                TemplateManifests = templateManifests;
            }
            SaveTemplateManifests();
        }

        public void SaveTemplateManifests()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings((applicationSettings) =>
            {
                if (applicationSettings.Reports.TemplateList == null)
                {
                    applicationSettings.Reports.TemplateList = new List<TemplateModel>();
                }

                foreach (var template in applicationSettings.Reports.TemplateList)
                {
                    // For example, a settings entry "Sales" version 1 matches a manifest "sales"
                    // version 1. If the manifest is now version 2, the old entry is removed and a
                    // new disabled entry is added for version 2.
                    var tmp = TemplateManifests.FirstOrDefault(i => string.Compare(i.ReportName, template.ReportName, true) == 0 && i.Version == template.Version);
                    if (tmp == null)
                    {
                        // The list cannot be changed while the foreach runs over it, so entries
                        // are marked here and removed after the loop. An entry really named
                        // PENDING_DELETE, in any case, is removed as well.
                        template.ReportName = "PENDING_DELETE"; //mark for removal in next step;
                    }
                }

                //remove the marked item
                applicationSettings.Reports.TemplateList.RemoveAll(i => string.Compare(i.ReportName, "PENDING_DELETE", true) == 0);

                foreach (var manifest in TemplateManifests)
                {
                    var template = applicationSettings.Reports.TemplateList.FirstOrDefault(i => string.Compare(i.ReportName, manifest.ReportName, true) == 0 && i.Version == manifest.Version);
                    if (template != null)
                    {
                        // For a matched entry the manifest's spelling of the name replaces the
                        // stored one, and Enabled is left as the user set it.
                        template.ReportName = manifest.ReportName;
                        template.ShortDescription = manifest.ShortDescription;
                        template.FullDescription = manifest.FullDescription;
                        template.Author = manifest.Author;
                        template.Version = manifest.Version;
                        template.FolderPath = manifest.FolderPath;
                        template.ThumbnailLocation = manifest.ThumbnailLocation;
                        template.Size = manifest.Size;
                        template.GeneratedReportNameAlias = manifest.ReportGeneratedNameAlias;
                    }
                    else
                    {
                        // A newly found template starts disabled until it is turned on in the
                        // settings.
                        applicationSettings.Reports.TemplateList.Add(new TemplateModel()
                        {
                            Enabled = false,
                            ReportName = manifest.ReportName,
                            ShortDescription = manifest.ShortDescription,
                            FullDescription = manifest.FullDescription,
                            Author = manifest.Author,
                            Version = manifest.Version,
                            FolderPath = manifest.FolderPath,
                            ThumbnailLocation = manifest.ThumbnailLocation,
                            Size = manifest.Size,
                            GeneratedReportNameAlias = manifest.ReportGeneratedNameAlias
                        });
                    }
                }
            });
            // Runs after the callback has changed the settings, so the merged list is what gets
            // written.
            ApplicationService.SettingsRepository.SaveSettings();
        }

        protected static string GetSettingsBelnetiaFolderName() => "GarsaTec";
        protected static string GetTemplatesFolderPath() => Path.Combine(GlobalHelpers.DirectoryOfReportingTool, "Templates");

        /// <summary>
        /// Walks the folder and all its subfolders. An access error here propagates to the caller,
        /// which in LoadTemplateManifests ends the scan.
        /// </summary>
        protected static long GetDirectorySize(string folderPath)
        {
            var array = Directory.GetFiles(folderPath, "*.*", SearchOption.AllDirectories);
            long size = 0;
            foreach (var fileName in array)
            {
                var info = new FileInfo(fileName);
                size += info.Length;
            }
            return size;
        }
    }
}
