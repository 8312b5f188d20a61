using System.Windows;
using BaseLib.Project_features;

namespace BaseLib
{
    /// <summary>
    /// The program's Application: gives the shared code its log and startup data through
    /// AppManager.
    /// </summary>
    public abstract class AppBase : Application
    {
        public static AppBase CurrentApp { get { return Current as AppBase; } }

        public Log ProgLog { get { return AppManager.ProgLog; } }

        public InitializeInfo InitializeInfo
        {
            get { return AppManager.InitializeInfo; }
            set { AppManager.InitializeInfo = value; }
        }

        protected AppBase()
        {
        }

        /// <param name="path">The folder the program runs from.</param>
        protected AppBase(string path)
        {
            AppManager.CurrentDir = path;
        }
    }
}
