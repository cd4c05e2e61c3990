using System.Windows;

namespace GarsaTec
{
    /// <summary>
    /// The entry point: hands the app's string resources to GlobalHelpers, then opens the main
    /// window.
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Runs after the resources of App.xaml are loaded, and before any view model reads them.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            GlobalHelpers.AppResourceDictionary = Resources;

            // The first window opened becomes the application's main window.
            new MainWindow().Show();
        }
    }
}
