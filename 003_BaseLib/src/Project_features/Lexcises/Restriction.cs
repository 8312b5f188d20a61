/*
 * Serializable set of limits and switches: a demo flag, hardware binding with its id and computer
 * name, an optional end date and period, feature disallow flags and a hash value. Its
 * auto-properties raise no PropertyChanged despite the base class.
 */
using System;
using BaseLib.Services;

namespace BaseLib.Project_features.Lexcises
{
    [Serializable]
    public class Restriction : NotifyPropertyChanged
    {
        public bool IsDemo { get; set; }
        public bool CheckHardwareBinding { get; set; }
        public int LexciseId {get;set;}
        public DateTime? EndDate { get; set; }
        public int? UseDurationPeriodM {get;set;}
        public string HardwareId { get; set; }
        public string ComputerName { get; set; }
        public DateTime GenerateDate { get; set; }
        public int? DefaultLanguageID { get; set; }
        public bool DisallowSMS { get; set; }
        public bool DisallowMRV { get; set; }
        public bool DisallowEquipage { get; set; }
        public bool DisallowHSEQ { get; set; }
        public int HashDB { get; set; }
        public bool CanManageSolbeniaTemplates { get; set; }
    }

     
}
