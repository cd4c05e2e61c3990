using System.Windows;
using GarsaTec.Presentation.ViewModel;

namespace GarsaTec
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The view model restores the window's size and state from the settings and opens the
        /// first page.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new MainWindowViewModel();
        }
    }
}
