/*
 * Captures the running program's module type, module name, first project name and formatted
 * version once, at construction, from AppManager.CommonInfo; later changes are not picked up.
 */
using System;
using System.Linq;
using System.Text;
using BaseApplicationClasses.Properties;
using static BaseLib.CommonProgrammInfo;
using Resources.Validators;
using BaseLib;

namespace BaseApplicationClasses.ViewModels
{
    public class ProgramInfoViewModel
    {
        #region properties

        public string ProjectName { get; set; }

        public string ModuleName { get; set; }

        public TypeModule ModuleType { get; set; }

        public string Version { get; set; }
        
        #endregion

        public ProgramInfoViewModel()
        {
            ModuleType = AppManager.CommonInfo.Module;
            // The converter gets the module type and craft together; a null or empty result leaves
            // ModuleName null.
            var value = new ModuleNameConverter().Convert(new object[] {ModuleType, AppManager.CommonInfo.Craft},
                                                  null, null, null);
            ModuleName = value != null && !string.IsNullOrEmpty(value.ToString())
                         ? value.ToString()
                         : null;
            // Only the first project is shown; with no projects, ProjectName stays null.
            if (AppManager.CommonInfo.Projects.Count() > 0)
            ProjectName = new ProjectNameConverter().Convert(AppManager.CommonInfo.Projects[0],
                                                                  null, null, null).ToString();

            Version = string.Format(BaseApplicationClasses.Properties.Resources.txtVersion, AppManager.CommonInfo.Version);
        }
    }
}
