/*
 * Keeps one report template's descriptive text and folder data in properties for data binding.
 * Each setter stores its value as given, with no checks, and then calls OnPropertyChanged with
 * that property's name, even when the value has not changed. Filling a model one field at a time
 * therefore raises one notification per assignment, in the order of the assignments.
 */
using GarsaTec.Presentation.ViewModel;

namespace GarsaTec.Presentation.Model
{
    /// <summary>
    /// One report template as the Reports page shows it and the settings keep it; copied from its
    /// TemplateManifestModel by TemplateReadingService.
    /// </summary>
    public class TemplateModel : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Starts false, so a new model stays disabled until Enabled is set to true.
        /// </summary>
        private bool _enabled;
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; OnPropertyChanged(nameof(Enabled)); }
        }

        private string _reportName;
        public string ReportName
        {
            get { return _reportName; }
            set { _reportName = value; OnPropertyChanged(nameof(ReportName)); }
        }

        private string _shortDescription;
        public string ShortDescription
        {
            get { return _shortDescription; }
            set { _shortDescription = value; OnPropertyChanged(nameof(ShortDescription)); }
        }

        private string _fullDescription;
        public string FullDescription
        {
            get { return _fullDescription; }
            set { _fullDescription = value; OnPropertyChanged(nameof(FullDescription)); }
        }

        private string _author;
        public string Author
        {
            get { return _author; }
            set { _author = value; OnPropertyChanged(nameof(Author)); }
        }

        /// <summary>
        /// Held as text; nothing here parses or compares it.
        /// </summary>
        private string _version;
        public string Version
        {
            get { return _version; }
            set { _version = value; OnPropertyChanged(nameof(Version)); }
        }

        private string _folderPath;
        public string FolderPath
        {
            get { return _folderPath; }
            set { _folderPath = value; OnPropertyChanged(nameof(FolderPath)); }
        }

        private string _thumbnailLocation;
        public string ThumbnailLocation
        {
            get { return _thumbnailLocation; }
            set { _thumbnailLocation = value; OnPropertyChanged(nameof(ThumbnailLocation)); }
        }

        /// <summary>
        /// Starts at 0. Being a long, it can hold values beyond the range of an int.
        /// </summary>
        private long _size;
        public long Size
        {
            get { return _size; }
            set { _size = value; OnPropertyChanged(nameof(Size)); }
        }

        private string _generatedReportNameAlias;
        public string GeneratedReportNameAlias
        {
            get { return _generatedReportNameAlias; }
            set { _generatedReportNameAlias = value; OnPropertyChanged(nameof(GeneratedReportNameAlias)); }
        }
    }
}
