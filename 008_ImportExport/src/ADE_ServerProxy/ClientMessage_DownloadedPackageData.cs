using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// Asks for one part (numbered from 1) of a package's data.
    /// </summary>
    [Serializable]
    [DataContract( Name = "ClientMessage_DownloadedPackageData", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ClientMessage" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class ClientMessage_DownloadedPackageData : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public int PackageInfoId { get; set; }

        [DataMember]
        public int Number { get; set; }
    }
}
