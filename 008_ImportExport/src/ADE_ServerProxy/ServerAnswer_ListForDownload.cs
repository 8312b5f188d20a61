using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// Packages waiting for the client, grouped by vessel.
    /// </summary>
    [Serializable]
    [DataContract( Name = "ServerAnswer_ListForDownload", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ServerAnswer" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class ServerAnswer_ListForDownload : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public DataForDownload[] DataForDownloads { get; set; }
    }
}
