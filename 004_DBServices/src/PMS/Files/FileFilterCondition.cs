/*
 * Holds the filter a user sets on library files and applies it to a pms_FileLibInfo query. Setting
 * either property raises a change notification. The name part narrows by substring, and the owner
 * type keeps only files linked to owners of that kind.
 */
using System.Linq;
using DBServices.EDM;
using Microsoft.Practices.Prism.ViewModel;

namespace DBServices.PMS
{
    /// <summary>
    /// Условие поиска файлов библиотеки: часть имени файла и тип владельца, к которому файл
    /// привязан (FileOwnerTypeVariant.None - любой).
    /// </summary>
    public class FileFilterCondition : NotificationObject
    {
        private string _Name;
        private FileOwnerTypeVariant _OwnerType;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; RaisePropertyChanged(() => Name); }
        }

        public FileOwnerTypeVariant OwnerType
        {
            get { return _OwnerType; }
            set { _OwnerType = value; RaisePropertyChanged(() => OwnerType); }
        }

        public FileFilterCondition() { }

        public FileFilterCondition(FileFilterCondition copyFrom)
        {
            // A null source leaves the defaults: no name filter and the enum's default owner type.
            if (copyFrom == null) return;
            Name = copyFrom.Name;
            OwnerType = copyFrom.OwnerType;
        }

        /// <summary>withTemplates - links of template objects, jobs and library spares count too, not only the ship catalogues' ones</summary>
        internal IQueryable<pms_FileLibInfo> Apply(IQueryable<pms_FileLibInfo> query, bool withTemplates)
        {
            if (!string.IsNullOrWhiteSpace(Name))
            {
                // The text is trimmed before matching, so typing "  pump " matches file names
                // containing "pump". Whitespace-only text adds no filter at all.
                string name = Name.Trim();
                query = query.Where(item => item.FileName.Contains(name));
            }
            // Any owner type other than the three listed, None included, returns the query
            // unchanged.
            switch (OwnerType)
            {
                case FileOwnerTypeVariant.Object:
                    // Links made through a ship's file always count. Template links count only
                    // when withTemplates is true.
                    return query.Where(item => (withTemplates && item.pms_TObject_Files.Any()) || item.pms_FileInfo_Ships.Any(ship => ship.pms_Object_Files.Any()));
                case FileOwnerTypeVariant.Job:
                    return query.Where(item => (withTemplates && item.pms_TJob_Files.Any()) || item.pms_FileInfo_Ships.Any(ship => ship.pms_Job_Files.Any()));
                case FileOwnerTypeVariant.Spare:
                    return query.Where(item => (withTemplates && item.pms_SpareLib_Files.Any()) || item.pms_FileInfo_Ships.Any(ship => ship.pms_Spare_Files.Any()));
                default:
                    return query;
            }
        }
    }
}
