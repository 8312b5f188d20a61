using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// Packages the client wants to upload; the answer keeps those the server still waits for.
    /// </summary>
    [Serializable]
    [DataContract( Name = "ClientMessage_AvailableForUploadPackages", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ClientMessage" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class ClientMessage_AvailableForUploadPackages : IExtensibleDataObject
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
        public AvailableForUploadPackage[] Packages { get; set; }
    }
}
