using System.Windows.Input;

namespace Resources.Services
{
    /// <summary>
    /// Routed menu commands that every module's lists and forms share; each command's owner type
    /// is this class and its name is a lowercase "cmd_" key.
    /// </summary>
    public class MenuCommands
    {
        public static RoutedUICommand Add { get; private set; }
        public static RoutedUICommand Edit { get; private set; }
        public static RoutedUICommand Delete { get; private set; }
        public static RoutedUICommand View { get; private set; }
        public static RoutedUICommand Select { get; private set; }
        public static RoutedUICommand Copy { get; private set; }
        public static RoutedUICommand Move { get; private set; }
        public static RoutedUICommand Search { get; private set; }
        public static RoutedUICommand Files { get; private set; }
        public static RoutedUICommand OpenFile { get; private set; }
        public static RoutedUICommand DownloadFile { get; private set; }
        public static RoutedUICommand DownloadPackage { get; private set; }

        static MenuCommands()
        {
            Initialize();
        }

        /// <summary>
        /// Makes every command anew with the texts of the current language; call it before any
        /// view binds, since bindings to the old instances stop matching.
        /// </summary>
        public static void Initialize()
        {
            Add = new RoutedUICommand(Resources.Properties.Resources.txtAdd, "cmd_add", typeof(MenuCommands));
            Edit = new RoutedUICommand(Resources.Properties.Resources.txtEdit, "cmd_edit", typeof(MenuCommands));
            Delete = new RoutedUICommand(Resources.Properties.Resources.txtDelete, "cmd_delete", typeof(MenuCommands));
            View = new RoutedUICommand(Resources.Properties.Resources.txtView, "cmd_view", typeof(MenuCommands));
            Select = new RoutedUICommand(Resources.Properties.Resources.txtSelect, "cmd_select", typeof(MenuCommands));
            Copy = new RoutedUICommand(Resources.Properties.Resources.txtCopy, "cmd_copy", typeof(MenuCommands));
            Move = new RoutedUICommand(Resources.Properties.Resources.txtMove, "cmd_move", typeof(MenuCommands));
            Search = new RoutedUICommand(Resources.Properties.Resources.txtSearch, "cmd_search", typeof(MenuCommands));
            Files = new RoutedUICommand(Resources.Properties.Resources.txtFiles, "cmd_files", typeof(MenuCommands));
            OpenFile = new RoutedUICommand(Resources.Properties.Resources.txtOpenFile, "cmd_openfile", typeof(MenuCommands));
            DownloadFile = new RoutedUICommand(Resources.Properties.Resources.txtDownloadFile, "cmd_downloadfile", typeof(MenuCommands));
            DownloadPackage = new RoutedUICommand(Resources.Properties.Resources.txtDownloadPackage, "cmd_downloadpackage", typeof(MenuCommands));
        }
    }
}
