using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// Describes a package before its data is uploaded.
    /// </summary>
    [Serializable]
    [DataContract( Name = "ClientMessage_UploadedPackageInfo", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ClientMessage" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class ClientMessage_UploadedPackageInfo : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public bool IsCompany { get; set; }

        [DataMember]
        public string IMO { get; set; }

        [DataMember]
        public string ShipName { get; set; }

        [DataMember]
        public int PackageNumber { get; set; }

        [DataMember]
        public string PackageName { get; set; }

        [DataMember]
        public System.DateTime CreateDate { get; set; }

        [DataMember]
        public int CountOfBytes { get; set; }
    }
}
