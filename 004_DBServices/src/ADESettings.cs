/*
 * Wraps the single row of server-exchange settings in a C_Entity whose properties read and write
 * that row directly and raise change notifications for bindings. Get opens a context and takes the
 * row with the lowest Id, first creating and saving an empty row when the table has none. It then
 * either returns an object bound to that open context, so edits can be saved through it, or
 * detaches the row, disposes the context and returns an object that holds only the row. The three
 * constructors differ in what they pass to the base: a fresh row, a row without a context, or a
 * row with its context.
 */
using System;
using System.Linq;
using DBServices.EDM;

namespace DBServices
{
    /// <summary>
    /// Настройки обмена данными через сервер (ADE): the one row of the common database that holds
    /// the exchange server's address and login, which computer exchanges, the export and import
    /// modes with their hours and check periods, the size limits (MB) and the times of the last
    /// checks. Modes and periods are stored as numbers (ImportExport's DataChangeMode and
    /// ADEPeriodVariantValue).
    /// </summary>
    public class ADESettings : C_Entity
    {
        /// <summary>
        /// The entity-set name passed to every base constructor below, so each instance is tied to
        /// the settings table.
        /// </summary>
        internal static string EntitySetName { get { return "C_ADESettings"; } }
        internal static string EntityName { get { return "C_ADESetting"; } }

        /// <summary>
        /// Typed view of the base's untyped _entityObj; the setter stores into that same field, so
        /// both views always refer to one row. A non-null object of another type there makes the
        /// cast throw.
        /// </summary>
        private C_ADESetting _entity
        {
            get { return (C_ADESetting)_entityObj; }
            set { _entityObj = value; }
        }

        /// <summary>
        /// Unlike the other setters, changing Id raises no change notification.
        /// </summary>
        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; }
        }

        /// <summary>
        /// Each setter writes the row first and only then notifies, so a listener reading the
        /// property sees the new value.
        /// </summary>
        public string ComputerName
        {
            get { return _entity.ComputerName; }
            set { _entity.ComputerName = value; RaisePropertyChanged(() => ComputerName); }
        }

        public string ServerPath
        {
            get { return _entity.ServerPath; }
            set { _entity.ServerPath = value; RaisePropertyChanged(() => ServerPath); }
        }

        public string UserName
        {
            get { return _entity.UserName; }
            set { _entity.UserName = value; RaisePropertyChanged(() => UserName); }
        }

        public string Password
        {
            get { return _entity.Password; }
            set { _entity.Password = value; RaisePropertyChanged(() => Password); }
        }

        public bool UseServerDataExchange
        {
            get { return _entity.UseServerDataExchange; }
            set { _entity.UseServerDataExchange = value; RaisePropertyChanged(() => UseServerDataExchange); }
        }

        public bool UseExportToServer
        {
            get { return _entity.UseExportToServer; }
            set { _entity.UseExportToServer = value; RaisePropertyChanged(() => UseExportToServer); }
        }

        public bool UseImportFromServer
        {
            get { return _entity.UseImportFromServer; }
            set { _entity.UseImportFromServer = value; RaisePropertyChanged(() => UseImportFromServer); }
        }

        public bool UseImportFromFolder
        {
            get { return _entity.UseImportFromFolder; }
            set { _entity.UseImportFromFolder = value; RaisePropertyChanged(() => UseImportFromFolder); }
        }

        public bool NoFileExport
        {
            get { return _entity.NoFileExport; }
            set { _entity.NoFileExport = value; RaisePropertyChanged(() => NoFileExport); }
        }

        public int ExportMode
        {
            get { return _entity.ExportMode; }
            set { _entity.ExportMode = value; RaisePropertyChanged(() => ExportMode); }
        }

        public int ExportFrom
        {
            get { return _entity.ExportFrom; }
            set { _entity.ExportFrom = value; RaisePropertyChanged(() => ExportFrom); }
        }

        public int ExportTill
        {
            get { return _entity.ExportTill; }
            set { _entity.ExportTill = value; RaisePropertyChanged(() => ExportTill); }
        }

        public int ImportMode
        {
            get { return _entity.ImportMode; }
            set { _entity.ImportMode = value; RaisePropertyChanged(() => ImportMode); }
        }

        public int ImportFrom
        {
            get { return _entity.ImportFrom; }
            set { _entity.ImportFrom = value; RaisePropertyChanged(() => ImportFrom); }
        }

        public int ImportTill
        {
            get { return _entity.ImportTill; }
            set { _entity.ImportTill = value; RaisePropertyChanged(() => ImportTill); }
        }

        public int CheckDataForExportPeriod
        {
            get { return _entity.CheckDataForExportPeriod; }
            set { _entity.CheckDataForExportPeriod = value; RaisePropertyChanged(() => CheckDataForExportPeriod); }
        }

        public int CheckPackageForImportPeriod
        {
            get { return _entity.CheckPackageForImportPeriod; }
            set { _entity.CheckPackageForImportPeriod = value; RaisePropertyChanged(() => CheckPackageForImportPeriod); }
        }

        /// <summary>
        /// Null is stored and returned unchanged; this class gives the missing value no meaning of
        /// its own.
        /// </summary>
        public int? MaxSizeForExportPackage
        {
            get { return _entity.MaxSizeForExportPackage; }
            set { _entity.MaxSizeForExportPackage = value; RaisePropertyChanged(() => MaxSizeForExportPackage); }
        }

        public int? MaxSizeForAllExportPackage
        {
            get { return _entity.MaxSizeForAllExportPackage; }
            set { _entity.MaxSizeForAllExportPackage = value; RaisePropertyChanged(() => MaxSizeForAllExportPackage); }
        }

        public int? MaxSizeForImportPackage
        {
            get { return _entity.MaxSizeForImportPackage; }
            set { _entity.MaxSizeForImportPackage = value; RaisePropertyChanged(() => MaxSizeForImportPackage); }
        }

        public int? MaxSizeForAllImportPackage
        {
            get { return _entity.MaxSizeForAllImportPackage; }
            set { _entity.MaxSizeForAllImportPackage = value; RaisePropertyChanged(() => MaxSizeForAllImportPackage); }
        }

        public DateTime? LastCheckDataForExport
        {
            get { return _entity.LastCheckDataForExport; }
            set { _entity.LastCheckDataForExport = value; RaisePropertyChanged(() => LastCheckDataForExport); }
        }

        public DateTime? LastCheckPackageForImport
        {
            get { return _entity.LastCheckPackageForImport; }
            set { _entity.LastCheckPackageForImport = value; RaisePropertyChanged(() => LastCheckPackageForImport); }
        }

        public DateTime? LastCheckPackageForDownload
        {
            get { return _entity.LastCheckPackageForDownload; }
            set { _entity.LastCheckPackageForDownload = value; RaisePropertyChanged(() => LastCheckPackageForDownload); }
        }

        /// <summary>
        /// A new unsaved row is created here. The assignment runs after the base constructor, so
        /// the base gets no row.
        /// </summary>
        public ADESettings() : base(EntitySetName) { _entity = new C_ADESetting(); }
        internal ADESettings(C_ADESetting entity) : base(EntitySetName, entity) { }
        /// <summary>
        /// Used by Get for editable settings; the object keeps the context that loaded the row, and
        /// that context stays open.
        /// </summary>
        internal ADESettings(C_ADESetting entity, C_Context context) : base(EntitySetName, entity, context, false) { }

        /// <summary>
        /// Returns a blank settings object with its own new unsaved row.
        /// </summary>
        internal override C_Entity GetNewC_EntityObject()
        {
            return new ADESettings();
        }

        /// <summary>
        /// The settings of this database. A database that has none yet gets them with their
        /// defaults: no server exchange, manual modes, no limits. A read-only object is detached;
        /// an editable one keeps its context for saving.
        /// </summary>
        public static ADESettings Get(bool readOnly)
        {
            C_Context context = CreateCurrentContext();
            // Ordering by Id makes the choice repeatable when several rows exist: with rows 3 and
            // 7, row 3 is used.
            C_ADESetting entity = context.C_ADESettings.OrderBy(item => item.Id).FirstOrDefault();
            // The empty row is saved at once, even for a read-only request, so it gets its Id and
            // later calls find it instead of adding another.
            if (entity == null)
            {
                entity = new C_ADESetting();
                context.AddToC_ADESettings(entity);
                context.SaveChanges();
            }
            // Editable: the context is not disposed here; the returned object keeps it for saving.
            if (!readOnly)
                return new ADESettings(entity, context);
            // Detaching before disposing leaves the row usable without its context; disposing
            // first would leave it bound to a disposed context.
            context.Detach(entity);
            context.Dispose();
            return new ADESettings(entity);
        }
    }
}
