using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ImportExport.ADE_ServerProxy
{
    [Serializable]
    [DataContract( Name = "ClientMessage_ListForDownload", Namespace = "http://schemas.datacontract.org/2004/07/ADE_Server_Functionality.ClientMessage" )]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode( "System.Runtime.Serialization", "4.0.0.0" )]
    public class ClientMessage_ListForDownload : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private bool IsCompanyField;

        [OptionalField]
        private VesselPackagesInfo[] VesselPackagesInfosField;

        [Browsable( false )]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public bool IsCompany
        {
            get { return IsCompanyField; }
            set
            {
                if (!IsCompanyField.Equals( value ))
                {
                    IsCompanyField = value;
                    RaisePropertyChanged( "IsCompany" );
                }
            }
        }

        [DataMember]
        public VesselPackagesInfo[] VesselPackagesInfos
        {
            get { return VesselPackagesInfosField; }
            set
            {
                if (!ReferenceEquals( VesselPackagesInfosField, value ))
                {
                    VesselPackagesInfosField = value;
                    RaisePropertyChanged( "VesselPackagesInfos" );
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged( string propertyName )
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }
    }
}
