/*
 * Serializable bag of start-up values (a key, module and installation ids, a development flag);
 * the empty constructor lets XML serialization create it.
 */
using System;
using System.Xml.Serialization;

namespace BaseLib.Project_features

{
    [Serializable]
    public class InitializeInfo
    {
        public string OpenKey { get; set; }
        public int ModuleId { get; set; }
        public int InstallationId { get; set; }
        public bool IsDevelopmentMode { get; set; }
        public InitializeInfo()
        {

        }
    }
}
