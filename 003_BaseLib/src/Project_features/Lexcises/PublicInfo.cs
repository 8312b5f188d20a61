/*
 * Serializable descriptive fields for a company, vessel and user plus an installation id, with no
 * logic of its own.
 */
using System;

namespace BaseLib.Project_features.Lexcises
{
    [Serializable]
    public class PublicInfo
    {
        public string CompanyName { get; set; }
        public string VesselName { get; set; }
        public string VesselNumber { get; set; }
        public string VesselFlag { get; set; }
        public string UserName { get; set; }
        public int InstallationId { get; set; }
    }
}
