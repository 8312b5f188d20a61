using System;
using System.Data.Objects;
using System.Linq;
using DBServices.EDM;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Запись об изменениях сущности: кто и когда её создал и изменил (на своей стороне и на другой),
    /// когда она выгружалась и загружалась, её состояние.
    /// </summary>
    [Serializable]
    public class ChangeInfoRecord : MainEntity, IChangeInfo
    {
        internal static string EntitySetName { get { return "C_ChangeInfos"; } }
        /// <summary>Имя навигационного свойства записи у сущности (для Include)</summary>
        internal static string EntityName { get { return "C_ChangeInfo"; } }
        /// <summary>Имя навигационного свойства записи об изменениях данных файла</summary>
        internal static string EntityName_FileData { get { return "C_ChangeInfoFileData"; } }

        [NonSerialized]
        private User _UserEditor;
        [NonSerialized]
        private User _UserCreator;
        [NonSerialized]
        private ExportImportPackage _PackageLastExport;
        [NonSerialized]
        private ExportImportPackage _PackageLastImport;

        private C_ChangeInfo _entity
        {
            get { return (C_ChangeInfo)_entityObj; }
            set { _entityObj = value; }
        }

        #region Конструкторы

        /// <summary>
        /// A new record; the entity's state starts as Normal until the caller sets another.
        /// </summary>
        public ChangeInfoRecord()
            : base(EntitySetName)
        {
            _entity = new C_ChangeInfo();
            _entity.State = (int)EntityState.Normal;
        }

        internal ChangeInfoRecord(C_ChangeInfo entity)
            : base(EntitySetName, entity)
        {
        }

        /// <summary>
        /// Loads the record with this id in the given context (a new one that the record owns when
        /// null).
        /// </summary>
        internal ChangeInfoRecord(int id, MainContext context)
            : base(EntitySetName)
        {
            if (context == null) _context = context = CreateCurrentContext();
            else _listContext = context;
            _entity = context.C_ChangeInfos.Single(item => item.Id == id);
        }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new ChangeInfoRecord();
        }

        /// <summary>
        /// The imitator of a record stands for the stored row by its id only.
        /// </summary>
        internal static ChangeInfoRecord CreateImitator(int id)
        {
            ChangeInfoRecord imitator = new ChangeInfoRecord() { IsImitatorOnly = true };
            imitator._entity.Id = id;
            return imitator;
        }

        #endregion

        #region Свойства записи

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; RaisePropertyChanged(() => Id); }
        }

        /// <summary>True for a record that only stands for a stored row and holds no loaded data</summary>
        public bool IsImitatorOnly { get; private set; }

        public EntityState State
        {
            get { return (EntityState)_entity.State; }
            set { _entity.State = (int)value; RaisePropertyChanged(() => State); }
        }

        public bool IsNotUsed
        {
            get { return _entity.IsNotUsed; }
            set { _entity.IsNotUsed = value; RaisePropertyChanged(() => IsNotUsed); }
        }

        public bool HasProposeItemOnModify
        {
            get { return _entity.HasProposeItemOnModify; }
            set { _entity.HasProposeItemOnModify = value; RaisePropertyChanged(() => HasProposeItemOnModify); }
        }

        public bool IsOldCopyNonEmpty
        {
            get { return _entity.IsOldCopyNonEmpty; }
            set { _entity.IsOldCopyNonEmpty = value; RaisePropertyChanged(() => IsOldCopyNonEmpty); }
        }

        public bool WasAddedByLastImport
        {
            get { return _entity.WasAddedByLastImport; }
            set { _entity.WasAddedByLastImport = value; RaisePropertyChanged(() => WasAddedByLastImport); }
        }

        public DateTime? ModifyDate
        {
            get { return _entity.ModifyDate; }
            set { _entity.ModifyDate = value; RaisePropertyChanged(() => ModifyDate); }
        }

        public DateTime? ModifyDateOuter
        {
            get { return _entity.ModifyDateOuter; }
            set { _entity.ModifyDateOuter = value; RaisePropertyChanged(() => ModifyDateOuter); }
        }

        public int? IdUser
        {
            get { return _entity.IdUser; }
            set { _entity.IdUser = value; _UserEditor = null; RaisePropertyChanged(() => IdUser); }
        }

        public string UserOuter
        {
            get { return _entity.UserOuter; }
            set { _entity.UserOuter = value; RaisePropertyChanged(() => UserOuter); }
        }

        public DateTime? CreateDate
        {
            get { return _entity.CreateDate; }
            set { _entity.CreateDate = value; RaisePropertyChanged(() => CreateDate); }
        }

        public int? IdUserCreator
        {
            get { return _entity.IdUserCreator; }
            set { _entity.IdUserCreator = value; _UserCreator = null; RaisePropertyChanged(() => IdUserCreator); }
        }

        public string UserOuterCreator
        {
            get { return _entity.UserOuterCreator; }
            set { _entity.UserOuterCreator = value; RaisePropertyChanged(() => UserOuterCreator); }
        }

        public DateTime? ImportDate
        {
            get { return _entity.ImportDate; }
            set { _entity.ImportDate = value; RaisePropertyChanged(() => ImportDate); }
        }

        public DateTime? ExportDate
        {
            get { return _entity.ExportDate; }
            set { _entity.ExportDate = value; RaisePropertyChanged(() => ExportDate); }
        }

        public DateTime? LastImportDate
        {
            get { return ImportDate; }
            set { ImportDate = value; }
        }

        public DateTime? LastExportDate
        {
            get { return ExportDate; }
            set { ExportDate = value; }
        }

        public int? IdPackageLastImport
        {
            get { return _entity.IdPackageLastImport; }
            set { _entity.IdPackageLastImport = value; _PackageLastImport = null; RaisePropertyChanged(() => IdPackageLastImport); }
        }

        public int? IdPackageLastExport
        {
            get { return _entity.IdPackageLastExport; }
            set { _entity.IdPackageLastExport = value; _PackageLastExport = null; RaisePropertyChanged(() => IdPackageLastExport); }
        }

        #endregion

        #region Пользователи и пакеты

        public User UserEditor { get { return _UserEditor; } }
        public User UserCreator { get { return _UserCreator; } }
        public ExportImportPackage PackageLastExport { get { return _PackageLastExport; } }
        public ExportImportPackage PackageLastImport { get { return _PackageLastImport; } }

        public bool IsFullUserInfoLoaded
        {
            get { return (!IdUser.HasValue || _UserEditor != null) && (!IdUserCreator.HasValue || _UserCreator != null); }
        }

        public bool IsFullExImInfoLoaded
        {
            get { return (!IdPackageLastExport.HasValue || _PackageLastExport != null) && (!IdPackageLastImport.HasValue || _PackageLastImport != null); }
        }

        /// <summary>
        /// True when the record came from the other side, false when a user here made it, null when
        /// neither is known.
        /// </summary>
        public bool? WasCreatedByOuter
        {
            get
            {
                if (UserOuterCreator != null) return true;
                if (IdUserCreator.HasValue) return false;
                return null;
            }
        }

        public bool WasModifyBySelf { get { return ModifyDate.HasValue; } }
        public bool WasModifyByOuter { get { return ModifyDateOuter.HasValue; } }

        public string UserCreatorName
        {
            get { return WasCreatedByOuter == true ? UserOuterCreator : (UserCreator != null ? UserCreator.Name : null); }
        }

        public string UserEditorSelfName { get { return UserEditor != null ? UserEditor.Name : null; } }
        public string UserEditorOuterName { get { return UserOuter; } }

        public int? PackageNumLastExport { get { return PackageLastExport != null ? PackageLastExport.PackageNumber : (int?)null; } }
        public int? PackageNumLastImport { get { return PackageLastImport != null ? PackageLastImport.PackageNumber : (int?)null; } }

        public void LoadUsers()
        {
            if (IdUser.HasValue && _UserEditor == null) _UserEditor = User.GetById(IdUser.Value);
            if (IdUserCreator.HasValue && _UserCreator == null) _UserCreator = User.GetById(IdUserCreator.Value);
            RaisePropertyChanged(() => UserEditor);
            RaisePropertyChanged(() => UserCreator);
        }

        public void LoadExImPackages()
        {
            if (IdPackageLastExport.HasValue && _PackageLastExport == null) _PackageLastExport = ExportImportPackage.GetById(IdPackageLastExport.Value);
            if (IdPackageLastImport.HasValue && _PackageLastImport == null) _PackageLastImport = ExportImportPackage.GetById(IdPackageLastImport.Value);
            RaisePropertyChanged(() => PackageLastExport);
            RaisePropertyChanged(() => PackageLastImport);
            RaisePropertyChanged(() => PackageNumLastExport);
            RaisePropertyChanged(() => PackageNumLastImport);
        }

        #endregion

        #region Уведомления

        /// <summary>
        /// True when the last import changed the entity within the last actualPeriod_D days: it was
        /// added by that import, or (for an entity that keeps an old copy) the copy holds changes,
        /// or (for any other entity) the import modified it.
        /// </summary>
        public bool CheckActualyNotificationAboutChanges(int actualPeriod_D, bool couldHaveOldCopy)
        {
            if (!IsImportActual(actualPeriod_D)) return false;
            if (WasAddedByLastImport) return true;
            return couldHaveOldCopy ? IsOldCopyNonEmpty : ModifyDateOuter.HasValue;
        }

        /// <summary>
        /// True when the old copy of the entity holds the changes of an import within the period.
        /// </summary>
        public bool CheckActualyNotificationOldCopy(int actualPeriod_D)
        {
            return IsOldCopyNonEmpty && IsImportActual(actualPeriod_D);
        }

        bool IsImportActual(int actualPeriod_D)
        {
            return ImportDate.HasValue && ImportDate.Value.Date.AddDays(actualPeriod_D) >= DateTime.Today;
        }

        #endregion

        internal void ResetChanges()
        {
            ResetPropertiesValuesChanged();
        }

        /// <summary>Есть ли записи об изменениях, сделанные пользователем (создание или изменение)</summary>
        public static bool HasChangeInfoByUser(int idUser)
        {
            using (var context = CreateCurrentContext())
            {
                return context.C_ChangeInfos.Any(item => item.IdUser == idUser || item.IdUserCreator == idUser);
            }
        }
    }
}
