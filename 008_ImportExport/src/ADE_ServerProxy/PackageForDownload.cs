using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// A package waiting for download and its size in bytes.
    /// </summary>
    [Serializable]
    [DataContract( Name = "PackageForDownload", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ServerAnswer" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class PackageForDownload : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public int PackageNumber { get; set; }

        [DataMember]
        public int Size { get; set; }
    }
}
