using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// What a vessel's side already holds: its last imported package and the packages downloaded and not yet imported.
    /// </summary>
    [Serializable]
    [DataContract( Name = "VesselPackagesInfo", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ClientMessage" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class VesselPackagesInfo : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string IMO { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int LastImportedPackageNumber { get; set; }

        [DataMember]
        public int[] DownloadedPackageNumbers { get; set; }
    }
}
