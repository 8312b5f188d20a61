using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using BaseLib;
using DBServices.EDM;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Пакет обмена между судном и компанией: запись журнала выгрузки или загрузки (номер, даты,
    /// пользователи, версия программы, процент выполнения, статистика шагов) и данные пакета.
    /// </summary>
    public class ExportImportPackage : C_Entity
    {
        internal static string EntitySetName { get { return "C_ExportImportInfos"; } }
        internal static string EntityName { get { return "C_ExportImportInfo"; } }

        private byte[] _BaseData;
        private List<ExportImportStepStatistic> _Statistics;

        private C_ExportImportInfo _entity
        {
            get { return (C_ExportImportInfo)_entityObj; }
            set { _entityObj = value; }
        }

        #region Свойства

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; }
        }

        public bool IsExport
        {
            get { return _entity.IsExport; }
            set { _entity.IsExport = value; RaisePropertyChanged(() => IsExport); }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        /// <summary>Номер пакета в последовательности пакетов судна</summary>
        public int Number
        {
            get { return _entity.Number; }
            set { _entity.Number = value; RaisePropertyChanged(() => Number); RaisePropertyChanged(() => PackageNumber); }
        }

        public int PackageNumber { get { return Number; } }

        public int? PackageSize
        {
            get { return _entity.PackageSize; }
            set { _entity.PackageSize = value; RaisePropertyChanged(() => PackageSize); }
        }

        public DateTime CreateDate
        {
            get { return _entity.CreateDate; }
            set { _entity.CreateDate = value; RaisePropertyChanged(() => CreateDate); }
        }

        /// <summary>Дата начала загрузки пакета (для пакетов импорта)</summary>
        public DateTime? LoadDate
        {
            get { return _entity.LoadDate; }
            set { _entity.LoadDate = value; RaisePropertyChanged(() => LoadDate); }
        }

        public int? IdUserCreator
        {
            get { return _entity.IdUserCreator; }
            set { _entity.IdUserCreator = value; RaisePropertyChanged(() => IdUserCreator); }
        }

        public int? IdUserLoader
        {
            get { return _entity.IdUserLoader; }
            set { _entity.IdUserLoader = value; RaisePropertyChanged(() => IdUserLoader); }
        }

        /// <summary>Пользователь другой стороны, создавший пакет</summary>
        public string UserOuterCreator
        {
            get { return _entity.UserOuterCreator; }
            set { _entity.UserOuterCreator = value; RaisePropertyChanged(() => UserOuterCreator); }
        }

        public ProgramVersion ProgramVersion
        {
            get { return new ProgramVersion(_entity.ProgramVersion_1, _entity.ProgramVersion_2, _entity.ProgramVersion_3); }
            set
            {
                List<int> numbers = value != null ? value.Numbers : new List<int>();
                _entity.ProgramVersion_1 = numbers.Count > 0 ? numbers[0] : 0;
                _entity.ProgramVersion_2 = numbers.Count > 1 ? numbers[1] : 0;
                _entity.ProgramVersion_3 = numbers.Count > 2 ? numbers[2] : 0;
                RaisePropertyChanged(() => ProgramVersion);
            }
        }

        public bool HasFiles
        {
            get { return _entity.HasFiles; }
            set { _entity.HasFiles = value; RaisePropertyChanged(() => HasFiles); }
        }

        /// <summary>Процент выполнения загрузки (100 - пакет загружен полностью)</summary>
        public int ExecutedPercent
        {
            get { return _entity.ExecutedPercent; }
            set { _entity.ExecutedPercent = value; RaisePropertyChanged(() => ExecutedPercent); }
        }

        /// <summary>For an import package: true while its loading has not reached 100%; null for an export one</summary>
        public bool? WasNotFullLoaded { get { return IsExport ? (bool?)null : ExecutedPercent < 100; } }

        public int RecoveryNumber
        {
            get { return _entity.RecoveryNumber; }
            set { _entity.RecoveryNumber = value; RaisePropertyChanged(() => RecoveryNumber); }
        }

        public bool IsRecoveryPackage
        {
            get { return _entity.IsRecoveryPackage; }
            set { _entity.IsRecoveryPackage = value; RaisePropertyChanged(() => IsRecoveryPackage); }
        }

        /// <summary>Данные пакета; загружаются по требованию (GetBaseData)</summary>
        public byte[] BaseData
        {
            get { return _BaseData; }
            set { _BaseData = value; }
        }

        public List<ExportImportStepStatistic> Statistics
        {
            get { return _Statistics; }
            set { _Statistics = value; RaisePropertyChanged(() => Statistics); }
        }

        #endregion

        #region Конструкторы

        public ExportImportPackage() : base(EntitySetName) { _entity = new C_ExportImportInfo(); }
        public ExportImportPackage(int id) : base(EntitySetName, id) { }
        internal ExportImportPackage(C_ExportImportInfo entity) : base(EntitySetName, entity) { }

        internal override C_Entity GetNewC_EntityObject()
        {
            return new ExportImportPackage();
        }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.C_ExportImportInfos.Single(item => item.Id == id);
        }

        #endregion

        #region Добавление и сохранение

        /// <summary>
        /// The package data row is written first, then the journal record that refers to it, then
        /// the statistics of its steps.
        /// </summary>
        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            C_Context context = _currentContext ?? (_context = CreateCurrentContext());
            C_ExportImportPackage data = new C_ExportImportPackage { IdUniq = Guid.NewGuid(), BaseData = BaseData };
            context.AddToC_ExportImportPackages(data);
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            _entity.IdPackage = data.Id;
            base.AddInTransact(ref listUsedContext);
            AddStatisticsInTransact(ref listUsedContext);
        }

        void AddStatisticsInTransact(ref List<UsedContext> listUsedContext)
        {
            if (Statistics == null) return;
            foreach (ExportImportStepStatistic statistic in Statistics.Where(item => item.Id == 0))
            {
                statistic.IdExportImportInfo = Id;
                statistic.AddInTransact(ref listUsedContext);
            }
        }

        /// <summary>
        /// Saves the record and the statistics already stored, and adds the new ones.
        /// </summary>
        public void SavePackageAndAddStatistics()
        {
            ExecuteInTransaction(list =>
            {
                SaveInTransact(ref list);
                if (Statistics == null) return;
                foreach (ExportImportStepStatistic statistic in Statistics.Where(item => item.Id != 0))
                {
                    if (statistic.GetContext() == null) statistic.AttachEntityToNewContext(_currentContext);
                    statistic.SaveInTransact(ref list);
                }
                AddStatisticsInTransact(ref list);
            });
        }

        /// <summary>
        /// Keeps the package and its statistics attached to one context of their own, so the
        /// progress of a loading can be saved step by step.
        /// </summary>
        public void ReadyToModify()
        {
            if (_context == null) AttachEntityToNewContext();
            if (Statistics == null) return;
            foreach (ExportImportStepStatistic statistic in Statistics)
                if (statistic.GetContext() == null && statistic.Id != 0) statistic.AttachEntityToNewContext(_context);
        }

        public override void AddComplex()
        {
            Add();
        }

        #endregion

        #region Загрузка

        public byte[] GetBaseData()
        {
            if (_BaseData == null)
            {
                using (C_Context context = CreateCurrentContext())
                {
                    int idPackage = _entity.IdPackage;
                    _BaseData = context.C_ExportImportPackages.Where(item => item.Id == idPackage).Select(item => item.BaseData).FirstOrDefault();
                }
            }
            return _BaseData;
        }

        public void LoadStatistic()
        {
            C_Context context = _currentContext ?? (_context = CreateCurrentContext());
            Statistics = ExportImportStepStatistic.GetForPackage(Id, context);
        }

        public static ExportImportPackage GetById(int id)
        {
            using (C_Context context = CreateCurrentContext())
            {
                C_ExportImportInfo entity = context.C_ExportImportInfos.FirstOrDefault(item => item.Id == id);
                return entity != null ? new ExportImportPackage(entity) : null;
            }
        }

        /// <summary>
        /// Пакеты выгрузки или загрузки судна (null - все пакеты базы судна) за период, по номеру
        /// </summary>
        public static List<ExportImportPackage> GetPackages(int? idShip, bool isExport, DateTime dateFrom, DateTime dateTo)
        {
            using (C_Context context = CreateCurrentContext())
            {
                IQueryable<C_ExportImportInfo> query = ShipPackages(context.C_ExportImportInfos, idShip, isExport)
                    .Where(item => item.CreateDate >= dateFrom && item.CreateDate <= dateTo);
                return query.OrderBy(item => item.Number).ToList().Select(item => new ExportImportPackage(item)).ToList();
            }
        }

        /// <summary>Последний пакет выгрузки или загрузки судна (null - из всех пакетов базы судна); null, если пакетов нет</summary>
        public static ExportImportPackage LoadLastEIInfo(bool isExport, int? idShip)
        {
            using (C_Context context = CreateCurrentContext())
            {
                C_ExportImportInfo entity = ShipPackages(context.C_ExportImportInfos, idShip, isExport).OrderByDescending(item => item.Number).FirstOrDefault();
                return entity != null ? new ExportImportPackage(entity) : null;
            }
        }

        public static ExportImportPackage LoadLastExportInfo(int? idShip)
        {
            return LoadLastEIInfo(true, idShip);
        }

        public static ExportImportPackage LoadLastImportInfo(int? idShip)
        {
            return LoadLastEIInfo(false, idShip);
        }

        /// <summary>
        /// Loaded fully when the last import package reached 100%, or when no package was loaded;
        /// packageNumber is the number of the last one (0 when none).
        /// </summary>
        public static bool IsLastImportPackageFullLoaded(int? idShip, out int packageNumber)
        {
            ExportImportPackage last = LoadLastImportInfo(idShip);
            packageNumber = last != null ? last.Number : 0;
            return last == null || last.ExecutedPercent >= 100;
        }

        /// <summary>
        /// The import package with this number, with its statistics and, when asked, its data,
        /// ready to be loaded again from where it stopped.
        /// </summary>
        public static ExportImportPackage GetLastImportInfoForReImport(int? idShip, int packageNumber, bool loadFileDatas)
        {
            C_Context context = CreateCurrentContext();
            C_ExportImportInfo entity = ShipPackages(context.C_ExportImportInfos, idShip, false).Where(item => item.Number == packageNumber)
                .OrderByDescending(item => item.Id).FirstOrDefault();
            if (entity == null)
            {
                context.Dispose();
                return null;
            }
            ExportImportPackage package = new ExportImportPackage(entity) { _context = context };
            package.LoadStatistic();
            if (loadFileDatas) package.GetBaseData();
            return package;
        }

        public static bool IsLastImportPackageIsRecoveryAndWasNotFullLoaded()
        {
            ExportImportPackage last = LoadLastImportInfo(null);
            return last != null && last.IsRecoveryPackage && last.WasNotFullLoaded == true;
        }

        public static bool HasPackagesLoadedOrCreatedByUser(int idUser)
        {
            using (C_Context context = CreateCurrentContext())
            {
                return context.C_ExportImportInfos.Any(item => item.IdUserCreator == idUser || item.IdUserLoader == idUser);
            }
        }

        /// <summary>
        /// True when a package was exported to the ship after the given date (any date when null).
        /// </summary>
        internal static bool WasExportedToShipAfter(int idShip, DateTime? date)
        {
            using (C_Context context = CreateCurrentContext())
            {
                IQueryable<C_ExportImportInfo> query = ShipPackages(context.C_ExportImportInfos, idShip, true);
                if (date.HasValue) query = query.Where(item => item.CreateDate >= date.Value);
                return query.Any();
            }
        }

        /// <summary>
        /// A ship's database holds only its own packages, some written with no ship id: with an id
        /// these count as the ship's too; with no id (on the ship) every package counts.
        /// </summary>
        internal static IQueryable<C_ExportImportInfo> ShipPackages(IQueryable<C_ExportImportInfo> infos, int? idShip, bool isExport)
        {
            IQueryable<C_ExportImportInfo> query = infos.Where(item => item.IsExport == isExport);
            return idShip.HasValue ? query.Where(item => item.IdShip == idShip.Value || item.IdShip == null) : query;
        }

        #endregion
    }
}
