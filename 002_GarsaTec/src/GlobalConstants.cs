/*
 * Central compile-time constants: service endpoints, application and file names, folder names,
 * sidebar page names, grid item counts, timing values and the main window's default size. Because
 * these are const fields, C# copies their values into every assembly that uses them when it
 * compiles. A change therefore reaches other assemblies only after they are rebuilt.
 */
namespace GarsaTec
{
    public static class GlobalConstants
    {
        #region APIServer

        public const string AUTH_SERVER_BASE_URI = "https://api.reporter-cloud.example/AUTH/";
        public const string API_SERVER_BASE_URI = "https://api.reporter-cloud.example/SERVICE/";

        #endregion

        #region Application constants

        public const string APP_LOG_NAME = "GarsaTec";
        public const string APP_DISPLAY_NAME = "Belnetia Universal Reporter";
        public const string APP_CONFIG_NAME = "GarsaTec.json";
        public const string TEMPLATE_MANIFEST_NAME = "Manifest.json";
        public const string RESULT_NAME = "Result.json";
        public const string USER_AGENT = "BelnetiaUniversalReporterApp";

        /// <summary>
        /// APP_CONFIG_BELNETIASUBFOLDER holds the same text as APP_LOG_NAME, but the two are
        /// separate constants, so changing one leaves the other as it is.
        /// </summary>
        public const string APP_CONFIG_BELNETIASUBFOLDER = "GarsaTec";
        public const string APP_CONFIG_TEMPLATESSUBFOLDER = "Templates";
        public const string APP_CONFIG_MAINSUBFOLDER = "Main";
        public const string APP_CONFIG_SCRIPTSSUBFOLDER = "Scripts";
        public const string APP_CONFIG_MODULESSUBFOLDER = "Modules";
        public const string APP_CONFIG_SPREADSHEETSSUBFOLDER = "Spreadsheets";

        public const string EMAIL_MODULE_POWERSHELLSCRIPT = "EmailModule.psm1";

        public const string APP_CONFIG_RUNSSUBFOLDER = "Runs";
        public const string APP_CONFIG_OUTPUTSUBFOLDER = "Output";
        public const string APP_CONFIG_LOGSSUBFOLDER = "Logs";

        public const string MAINWINDOW_PAGENAME_OVERVIEW = "Overview";
        public const string MAINWINDOW_PAGENAME_REPORTS = "Reports";
        public const string MAINWINDOW_PAGENAME_SITES = "Sites";
        public const string MAINWINDOW_PAGENAME_EMAILS = "Emails";
        public const string MAINWINDOW_PAGENAME_RECURRENCE = "Recurrence";
        public const string MAINWINDOW_PAGENAME_EMAILSERVER = "EmailServer";
        public const string MAINWINDOW_PAGENAME_ACCOUNT = "Account";
        public const string MAINWINDOW_PAGENAME_SETTINGS = "Settings";
        public const string MAINWINDOW_PAGENAME_HELP = "Help";
        public const string MAINWINDOW_PAGENAME_WELCOME = "Welcome";

        public const string SKY_PRODUCT_NAME = "UniversalReporter";

        #endregion

        #region DataGridConstant

        public const int SITES_DATAGRID_ITEMCOUNT = 10;
        public const int OVERVIEW_DATAGRID_ITEMCOUNT = 10;
        public const int TEMPLATES_DATAGRID_ITEMCOUNT = 5;

        #endregion

        #region Recurrence

        public const int RECURRENCE_TIMER_INTERVAL = 10000;

        #endregion

        /// <summary>
        /// These two are named in seconds: the version check runs every 60 and task registration
        /// happens after 2.
        /// </summary>
        public const int CHECK_APPVERSION_EVERY_X_SECONDS = 60;
        public const int REGISTER_TASK_TO_RUN_AFTER_X_SECONDS = 2;

        /// <summary>
        /// Also the starting WindowHeight and WindowWidth of ApplicationSettingsModel_Overall, so a
        /// fresh settings model asks for a window 945 wide and 704 high.
        /// </summary>
        public const double MAINWINDOW_DEFAULT_HEIGHT = 704;
        public const double MAINWINDOW_DEFAULT_WIDTH = 945;
    }
}
