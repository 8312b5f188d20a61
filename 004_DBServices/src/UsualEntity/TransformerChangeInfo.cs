/*
 * Merges the change history of an entity and of its parts into one IChangeInfo. Creation data
 * always comes from the main record. Each other group of values (own edit, outside edit, import,
 * export) comes from whichever record has the latest date for that group, so the date, user and
 * package in a group belong to the same record. Nothing is cached: every read searches the list
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DBServices.UsualEntity;

namespace DBServices
{
    /// <summary>
    /// Запись об изменениях сущности вместе с её частями: создание берется из записи самой
    /// сущности, последнее изменение, выгрузка и загрузка - из самой поздней записи среди всех.
    /// </summary>
    public class TransformerChangeInfo : IChangeInfo
    {
        private readonly ChangeInfoRecord _Main;
        private readonly List<ChangeInfoRecord> _All;

        /// <summary>
        /// main is kept apart for creation data and is also put first into _All. A null main leaves
        /// the creation values null, and null entries in additional are dropped, so _All holds no
        /// nulls but may be empty.
        /// </summary>
        public TransformerChangeInfo(ChangeInfoRecord main, List<ChangeInfoRecord> additional)
        {
            _Main = main;
            _All = new List<ChangeInfoRecord>();
            if (main != null) _All.Add(main);
            if (additional != null) _All.AddRange(additional.Where(item => item != null));
        }

        /// <summary>
        /// Skips records whose date is unset and returns the one with the latest date, or null when
        /// no record has one. OrderByDescending is stable, so on a tie the record earlier in _All
        /// wins, which puts main before the parts. Example: if main was modified on day 3 and a
        /// part on day 5, the part's record is chosen, and ModifyDate, IdUser and UserEditor all
        /// come from it.
        /// </summary>
        ChangeInfoRecord LastBy(Func<ChangeInfoRecord, DateTime?> date)
        {
            return _All.Where(item => date(item).HasValue).OrderByDescending(item => date(item).Value).FirstOrDefault();
        }

        ChangeInfoRecord LastModifiedBySelf { get { return LastBy(item => item.ModifyDate); } }
        ChangeInfoRecord LastModifiedByOuter { get { return LastBy(item => item.ModifyDateOuter); } }
        ChangeInfoRecord LastImported { get { return LastBy(item => item.LastImportDate); } }
        ChangeInfoRecord LastExported { get { return LastBy(item => item.LastExportDate); } }

        public DateTime? ModifyDate { get { return LastModifiedBySelf != null ? LastModifiedBySelf.ModifyDate : null; } }
        public DateTime? ModifyDateOuter { get { return LastModifiedByOuter != null ? LastModifiedByOuter.ModifyDateOuter : null; } }
        public int? IdUser { get { return LastModifiedBySelf != null ? LastModifiedBySelf.IdUser : null; } }
        public string UserOuter { get { return LastModifiedByOuter != null ? LastModifiedByOuter.UserOuter : null; } }
        /// <summary>
        /// Creation values are never taken from the parts, even when main is null and the parts
        /// have creation dates.
        /// </summary>
        public DateTime? CreateDate { get { return _Main != null ? _Main.CreateDate : null; } }
        public int? IdUserCreator { get { return _Main != null ? _Main.IdUserCreator : null; } }
        public string UserOuterCreator { get { return _Main != null ? _Main.UserOuterCreator : null; } }
        public DateTime? LastImportDate { get { return LastImported != null ? LastImported.LastImportDate : null; } }
        public DateTime? LastExportDate { get { return LastExported != null ? LastExported.LastExportDate : null; } }
        public User UserEditor { get { return LastModifiedBySelf != null ? LastModifiedBySelf.UserEditor : null; } }
        public User UserCreator { get { return _Main != null ? _Main.UserCreator : null; } }
        public ExportImportPackage PackageLastExport { get { return LastExported != null ? LastExported.PackageLastExport : null; } }
        public ExportImportPackage PackageLastImport { get { return LastImported != null ? LastImported.PackageLastImport : null; } }
        /// <summary>
        /// True when _All is empty, since All over no records returns true.
        /// </summary>
        public bool IsFullUserInfoLoaded { get { return _All.All(item => item.IsFullUserInfoLoaded); } }
        public bool IsFullExImInfoLoaded { get { return _All.All(item => item.IsFullExImInfoLoaded); } }
        public bool? WasCreatedByOuter { get { return _Main != null ? _Main.WasCreatedByOuter : null; } }
        public bool WasModifyBySelf { get { return ModifyDate.HasValue; } }
        public bool WasModifyByOuter { get { return ModifyDateOuter.HasValue; } }
        public string UserCreatorName { get { return _Main != null ? _Main.UserCreatorName : null; } }
        public string UserEditorSelfName { get { return UserEditor != null ? UserEditor.Name : null; } }
        public string UserEditorOuterName { get { return UserOuter; } }
        public int? PackageNumLastExport { get { return PackageLastExport != null ? PackageLastExport.PackageNumber : (int?)null; } }
        public int? PackageNumLastImport { get { return PackageLastImport != null ? PackageLastImport.PackageNumber : (int?)null; } }

        /// <summary>True when the entity itself or any of its parts has changes to notify</summary>
        public bool CheckActualyNotificationAboutChanges(int actualPeriod_D, bool couldHaveOldCopy)
        {
            // An empty list gives false.
            return _All.Any(item => item.CheckActualyNotificationAboutChanges(actualPeriod_D, couldHaveOldCopy));
        }

        public void LoadUsers()
        {
            // Only records not yet loaded are loaded, so calling this again after a full load does
            // nothing.
            foreach (ChangeInfoRecord item in _All)
                if (!item.IsFullUserInfoLoaded) item.LoadUsers();
        }

        public void LoadExImPackages()
        {
            foreach (ChangeInfoRecord item in _All)
                if (!item.IsFullExImInfoLoaded) item.LoadExImPackages();
        }
    }
}
