/*
 * Declares the WPF application class and a user-message manager that reads its texts from this
 * module's own string resources.
 */
using System.Windows;

namespace ImportExport
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }

    class UserMsg : UIMessager.Services.UserMsgManager.UserMsgManager
    {
        protected override System.Resources.ResourceManager ResCurrentModule
        {
            get
            {
                // A new ResourceManager is built on every read, over the
                // ImportExport.Properties.Resources table in the assembly that holds MainWindow.
                return new System.Resources.ResourceManager("ImportExport.Properties.Resources", typeof(ImportExport.MainWindow).Assembly);
            }
        }
    }
}
