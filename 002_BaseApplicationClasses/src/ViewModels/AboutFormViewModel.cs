/*
 * Supplies the data shown by the About window. It holds the name passed in and the version
 * formatted through the txtVersion resource. IsNotPMS is set when the current program info lacks
 * the PMS project, and a module caption is picked from the current module type.
 */
using System;
using BaseApplicationClasses.Properties;
using static BaseLib.CommonProgrammInfo;
using BaseLib;

namespace BaseApplicationClasses.ViewModels
{
    internal class AboutFormViewModel
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string Module { get; set; }
        public bool IsNotPMS { get; set; }

        public AboutFormViewModel(string name)
        {
            Name = name;
            Version = string.Format(BaseApplicationClasses.Properties.Resources.txtVersion, AppManager.CommonInfo.Version);
            IsNotPMS = !AppManager.CommonInfo.HasProject(ProjectName.PMS);

            // Only these five module types get a caption; any other value leaves Module null.
            switch (AppManager.CommonInfo.Module)
            {
                case TypeModule.Company:
                    Module = global::Resources.Properties.ResourcesMainW.txtAboutCompanyModule;
                    break;
                case TypeModule.Ship:
                    Module = global::Resources.Properties.ResourcesMainW.txtAboutShipModule;
                    break;
                case TypeModule.Terminal:
                    Module = global::Resources.Properties.ResourcesMainW.txtAboutTerminalModule;
                    break;
                case TypeModule.AutoShip:
                    Module = global::Resources.Properties.ResourcesMainW.txtAboutAutoShipModule;
                    break;
                case TypeModule.AutoCompany:
                    Module = global::Resources.Properties.ResourcesMainW.txtAboutAutoCompanyModule;
                    break;
            }
        }
    }
}
