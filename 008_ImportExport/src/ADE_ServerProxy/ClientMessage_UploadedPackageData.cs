using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// One part of a package's data, sent from the byte count the server already holds.
    /// </summary>
    [Serializable]
    [DataContract( Name = "ClientMessage_UploadedPackageData", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ClientMessage" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class ClientMessage_UploadedPackageData : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int CountOfUploadedBytes { get; set; }

        [DataMember]
        public byte[] Data { get; set; }
    }
}
