/*
 * Serializable company setting with a Prefix, an IsHideFullPath flag and an optional
 * IdFileInfoOuter reference.
 */
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public class SerializableCompanySetting : ManagedByCompany
    {
        public string Prefix { get; set; }
        public bool IsHideFullPath { get; set; }
        public int? IdFileInfoOuter { get; set; }
    }
}
