/*
 * Holds the package form of a change document: its description, version number and date, last
 * date, and the linked Sms document as a nullable local id beside an outer id.
 */
using ImportExport.Services;
using ImportExport.UI;
using System.Windows;
using DBServices.UsualEntity;

namespace ImportExport.SerializableEntities
{
    public class SerializableDMS_SmsChangeDocument : ManagedByCompany
    {
        public string Description { get; set; }
        public string VersionNumber { get; set; }
        public System.DateTime VersionDate { get;set;}
        public System.DateTime LastDate { get;set;}
        public System.Nullable<int> IdSmsDocument { get;set;}
        public int IdSmsDocumentOuter { get;set;}
    }
}
