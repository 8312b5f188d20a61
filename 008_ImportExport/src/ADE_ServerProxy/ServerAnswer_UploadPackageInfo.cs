using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// The server's record of an uploaded package: its id (null when refused), whether it was added now, and the bytes it holds.
    /// </summary>
    [Serializable]
    [DataContract( Name = "ServerAnswer_UploadPackageInfo", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ServerAnswer" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class ServerAnswer_UploadPackageInfo : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public int? Id { get; set; }

        [DataMember]
        public bool IsAdded { get; set; }

        [DataMember]
        public int CountOfUploadedBytes { get; set; }
    }
}
