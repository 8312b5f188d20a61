using System;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    /// <summary>
    /// A package named by vessel IMO and package number.
    /// </summary>
    [Serializable]
    [DataContract( Name = "AvailableForUploadPackage", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ClientMessage" )]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class AvailableForUploadPackage : IExtensibleDataObject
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
        public int PackageNumber { get; set; }
    }
}
