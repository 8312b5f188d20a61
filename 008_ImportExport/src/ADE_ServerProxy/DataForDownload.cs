using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// A vessel and its packages waiting for download.
    /// </summary>
    [Serializable]
    [DataContract( Name = "DataForDownload", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ServerAnswer" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class DataForDownload : IExtensibleDataObject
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
        public PackageForDownload[] Packages { get; set; }
    }
}
