using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// A package ready for download: its id (null when there is none), file name and number of parts.
    /// </summary>
    [Serializable]
    [DataContract( Name = "ServerAnswer_DownloadedPackageInfo", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ServerAnswer" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class ServerAnswer_DownloadedPackageInfo : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public int? PackageInfoId { get; set; }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public int CountOfParts { get; set; }
    }
}
