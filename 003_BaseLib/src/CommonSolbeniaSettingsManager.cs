/*
 * Settings manager that keeps its settings in a shared SOLBENIA\Settings folder under the
 * machine-wide common application data directory.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Shapes;
using System.IO;
using BaseLib.Project_features;

namespace BaseLib
{
    public class CommonSolbeniaSettingsManager<TSettings> : CommonAppSettingsManager<TSettings>
        where TSettings : ICommonSolbeniaSettings, new()
    {
        static CommonSolbeniaSettingsManager()
        {
            // Runs once for each closed TSettings type, before its first use.
            UseDebugSettings = false;
        }

        protected override string GetPath()
        {
            var path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SOLBENIA", "Settings");
            // Runs on every path lookup, so the folder exists before settings are read or written.
            FileManager.CreatePublicFolder(path);
            return path;
        }
    }
}
