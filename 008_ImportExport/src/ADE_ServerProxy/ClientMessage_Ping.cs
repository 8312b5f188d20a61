using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// Client service version and the least server service version it accepts.
    /// </summary>
    [Serializable]
    [DataContract( Name = "ClientMessage_Ping", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ClientMessage" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class ClientMessage_Ping : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public int[] ClientVersion { get; set; }

        [DataMember]
        public int[] MinRemoteServiceVersion { get; set; }
    }
}
