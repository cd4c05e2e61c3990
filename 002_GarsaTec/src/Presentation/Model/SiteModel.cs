/*
 * Keeps one site's state in properties for data binding. Each setter stores its value as given,
 * with no check for null or empty text, and then calls OnPropertyChanged with that property's
 * name. The call happens on every set, so assigning the same value again still notifies bound
 * views.
 */
using GarsaTec.Presentation.ViewModel;

namespace GarsaTec.Presentation.Model
{
    /// <summary>
    /// One site of the GSM as the Sites page shows it and the settings keep it.
    /// </summary>
    public class SiteModel : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// In the Sites grid's sort order.
        /// </summary>
        public enum Status
        {
            /// <summary>
            /// The members take the numbers 0 to 4 in the order written, so reordering them
            /// reorders the grid.
            /// </summary>
            ACTIVE, EXPIRED, SUSPENDED, DEACTIVATED, NO_ACCESS
        }

        private bool _enabled;
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; OnPropertyChanged(nameof(Enabled)); }
        }

        private string _siteName;
        public string SiteName
        {
            get { return _siteName; }
            set { _siteName = value; OnPropertyChanged(nameof(SiteName)); }
        }

        private string _siteKeycode;
        public string SiteKeycode
        {
            get { return _siteKeycode; }
            set { _siteKeycode = value; OnPropertyChanged(nameof(SiteKeycode)); }
        }

        private bool _isEmailEnabled;
        public bool IsEmailEnabled
        {
            get { return _isEmailEnabled; }
            set { _isEmailEnabled = value; OnPropertyChanged(nameof(IsEmailEnabled)); }
        }

        private string _customerEmails;
        public string CustomerEmails
        {
            get { return _customerEmails; }
            set { _customerEmails = value; OnPropertyChanged(nameof(CustomerEmails)); }
        }

        /// <summary>
        /// Until it is set, this holds the enum's zero member, ACTIVE.
        /// </summary>
        private Status _siteStatus;
        public Status SiteStatus
        {
            get { return _siteStatus; }
            set { _siteStatus = value; OnPropertyChanged(nameof(SiteStatus)); }
        }
    }
}
