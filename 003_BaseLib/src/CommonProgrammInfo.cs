using System.Collections.Generic;
using System.Linq;

namespace BaseLib
{
    /// <summary>
    /// What the running program is: its name, version, module, projects and craft, and the
    /// company, vessel and permissions that its licence gives.
    /// </summary>
    public class CommonProgrammInfo
    {
        public enum TypeModule { None, Company, Ship, Terminal, AutoShip, AutoCompany, Independent, Fleet, HSEQ }

        public enum ProjectName { PMS, SMS, HSEQ, MRV, IAA, CrewHours, QMarine, ADE_Exch }

        public enum TypeCraft { Ship, Helicopter, Engine }

        public string ProgramName { get; set; }
        public string ProgramNameForUpdating { get; set; }
        public TypeModule Module { get; set; }
        public TypeCraft Craft { get; set; }
        public ProgramVersion Version { get; set; }
        public ProgramVersion MinVersionForImport { get; set; }
        public List<ProjectName> Projects { get; set; }
        public string ReportFooterText { get; set; }

        public string CompanyName { get; set; }
        public string VesselName { get; set; }
        public string VesselNumber { get; set; }
        public string VesselFlag { get; set; }
        public bool IsDemo { get; set; }
        public bool DisallowSMS { get; set; }
        public bool DisallowMRV { get; set; }
        public bool DisallowHSEQ { get; set; }
        public bool DisallowEQUIPAGE { get; set; }
        public bool CanManageSolbeniaTemplates { get; set; }

        public bool Module_IsCompany { get { return Module == TypeModule.Company; } }
        public bool Module_IsShip { get { return Module == TypeModule.Ship; } }
        /// <summary>
        /// The company and fleet modules and the automatic company variant work on the shore side.
        /// </summary>
        public bool Module_IsTypeCompany { get { return Module == TypeModule.Company || Module == TypeModule.Fleet || Module == TypeModule.AutoCompany; } }
        /// <summary>
        /// The ship module and its automatic variant work on the ship side.
        /// </summary>
        public bool Module_IsTypeShip { get { return Module == TypeModule.Ship || Module == TypeModule.AutoShip; } }
        /// <summary>
        /// An independent installation exchanges no packages with a ship or a company.
        /// </summary>
        public bool Module_IsIndependent { get { return Module == TypeModule.Independent; } }

        public CommonProgrammInfo()
        {
            Projects = new List<ProjectName>();
            Version = new ProgramVersion(0);
            MinVersionForImport = new ProgramVersion(0);
        }

        public bool HasProject(ProjectName project)
        {
            return Projects != null && Projects.Contains(project);
        }

        public string GetTypeModuleToString()
        {
            return GetTypeModuleToString(Module);
        }

        /// <summary>
        /// The module's name as it stands in folder names; None gives an empty text.
        /// </summary>
        public static string GetTypeModuleToString(TypeModule module)
        {
            return module == TypeModule.None ? string.Empty : module.ToString();
        }
    }
}
