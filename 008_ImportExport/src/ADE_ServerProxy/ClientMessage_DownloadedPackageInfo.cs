using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// Asks for a package by vessel IMO and package number.
    /// </summary>
    [Serializable]
    [DataContract( Name = "ClientMessage_DownloadedPackageInfo", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ClientMessage" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class ClientMessage_DownloadedPackageInfo : IExtensibleDataObject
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
        public int PackageNumber { get; set; }
    }
}
