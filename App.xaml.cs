using System.Net.Sockets;
using System.Windows;
using System.Windows.Threading;

namespace Train
{
    /// <summary>
    /// The program's start: App.xaml opens MainWindow.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// A command that fails to reach the command-station interface is shown to the user, and
        /// the program goes on.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (e.Exception is SocketException || e.Exception.InnerException is SocketException)
            {
                MessageBox.Show(e.Exception.Message, "Command station");
                e.Handled = true;
            }
        }
    }
}
