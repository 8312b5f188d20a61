/*
 * Keeps the journal of exchange packages that were sent or received. Add first stores the package
 * bytes as a C_Package row and saves it to get its key. It then lets the subclass write an export
 * or import row that points to that key, with the project as its module number. GetRecords reads
 * one project's rows within a range of days back into journal objects, newest first, with the
 * package data attached.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using BaseLib;
using DBServices.ShipManager;

namespace DBServices
{
    /// <summary>
    /// Запись журнала пакетов обмена (выгруженных или загруженных файлом) проекта: дата, имя,
    /// данные и размер пакета и судно, которому или от которого он пришел. The data are kept in a
    /// package row of their own.
    /// </summary>
    public abstract class ExImJournalRecord : IExImJournal
    {
        /// <summary>
        /// Key of the journal row, filled by Add or by GetRecords.
        /// </summary>
        public int Id { get; protected set; }
        public DateTime Date { get; set; }
        public string PackageName { get; set; }
        public byte[] PackageData { get; set; }
        /// <summary>
        /// Stored as given; Add does not compute it from PackageData.
        /// </summary>
        public int? PackageSize { get; set; }
        public string ShipName { get; set; }
        public string ShipNumber { get; set; }

        internal static ExImContext CreateContext()
        {
            // Each call opens a new context on the exchange EDM connection, and the callers shown
            // dispose it.
            return new ExImContext(Module.Settings.GetConnectionEDM(EDMType.ExportImportEDM));
        }

        /// <summary>Adds the record with its package data to the journal of the project</summary>
        public void Add(CommonProgrammInfo.ProjectName project)
        {
            using (ExImContext context = CreateContext())
            {
                // Null data is stored as an empty array, so a package row is still written.
                C_Package package = new C_Package { Data = PackageData ?? new byte[0] };
                context.AddToC_Packages(package);
                // Saved before the journal row so that package.IdPackage is filled when the row
                // refers to it.
                context.SaveChanges();
                // The project enum becomes the module number, and Id takes the key of the new
                // journal row.
                Id = AddRecord(context, package.IdPackage, (int)project);
            }
        }

        /// <summary>
        /// Implementations add their row in the given context and return its key.
        /// </summary>
        internal abstract int AddRecord(ExImContext context, int idPackage, int progModuleType);
    }

    /// <summary>Запись журнала выгруженных пакетов</summary>
    public class ExportInfo : ExImJournalRecord
    {
        internal override int AddRecord(ExImContext context, int idPackage, int progModuleType)
        {
            // A null ship name or number is stored as an empty string.
            C_ExportInfo record = new C_ExportInfo
            {
                Date = Date, PackageName = PackageName, IdPackage = idPackage, PackageSize = PackageSize,
                ProgModuleType = progModuleType, ShipName = ShipName ?? string.Empty, ShipNumber = ShipNumber ?? string.Empty,
            };
            context.AddToC_ExportInfos(record);
            // Saved here so that record.Id is filled before it is returned.
            context.SaveChanges();
            return record.Id;
        }

        /// <summary>Выгруженные пакеты проекта с dateFrom по dateTo включительно, newest first (with their data)</summary>
        public static ObservableCollection<IExImJournal> GetRecords(CommonProgrammInfo.ProjectName project, DateTime dateFrom, DateTime dateTo)
        {
            using (ExImContext context = CreateContext())
            {
                // Cast to a plain int outside the query, because the column compared is an int.
                int module = (int)project;
                // The range is whole days. A dateFrom of 10:30 on day 1 and a dateTo on day 3 give
                // from = day 1 00:00 and to = day 4 00:00, so any time on day 3 is still kept.
                DateTime from = dateFrom.Date, to = dateTo.Date.AddDays(1);
                // ToList runs the filtered, sorted query with C_Package loaded. The mapping to
                // ExportInfo then runs in memory inside the using, and a row with no package gives
                // null PackageData.
                return new ObservableCollection<IExImJournal>(context.C_ExportInfos.Include("C_Package")
                    .Where(item => item.ProgModuleType == module && item.Date >= from && item.Date < to)
                    .OrderByDescending(item => item.Date).ToList()
                    .Select(item => new ExportInfo
                    {
                        Id = item.Id, Date = item.Date, PackageName = item.PackageName, PackageSize = item.PackageSize,
                        ShipName = item.ShipName, ShipNumber = item.ShipNumber, PackageData = item.C_Package != null ? item.C_Package.Data : null,
                    }));
            }
        }
    }

    /// <summary>Запись журнала загруженных пакетов</summary>
    public class ImportInfo : ExImJournalRecord
    {
        internal override int AddRecord(ExImContext context, int idPackage, int progModuleType)
        {
            // As in ExportInfo, a null ship name or number becomes an empty string.
            C_ImportInfo record = new C_ImportInfo
            {
                Date = Date, PackageName = PackageName, IdPackage = idPackage, PackageSize = PackageSize,
                ProgModuleType = progModuleType, ShipName = ShipName ?? string.Empty, ShipNumber = ShipNumber ?? string.Empty,
            };
            context.AddToC_ImportInfos(record);
            // Saved here so that record.Id is filled before it is returned.
            context.SaveChanges();
            return record.Id;
        }

        /// <summary>Загруженные пакеты проекта с dateFrom по dateTo включительно, newest first (with their data)</summary>
        public static ObservableCollection<IExImJournal> GetRecords(CommonProgrammInfo.ProjectName project, DateTime dateFrom, DateTime dateTo)
        {
            using (ExImContext context = CreateContext())
            {
                int module = (int)project;
                // Whole days as in ExportInfo.GetRecords: to is midnight after dateTo, and the
                // filter uses a strict less-than.
                DateTime from = dateFrom.Date, to = dateTo.Date.AddDays(1);
                // Runs the query, then maps the rows in memory to ImportInfo. A missing package
                // leaves PackageData null.
                return new ObservableCollection<IExImJournal>(context.C_ImportInfos.Include("C_Package")
                    .Where(item => item.ProgModuleType == module && item.Date >= from && item.Date < to)
                    .OrderByDescending(item => item.Date).ToList()
                    .Select(item => new ImportInfo
                    {
                        Id = item.Id, Date = item.Date, PackageName = item.PackageName, PackageSize = item.PackageSize,
                        ShipName = item.ShipName, ShipNumber = item.ShipNumber, PackageData = item.C_Package != null ? item.C_Package.Data : null,
                    }));
            }
        }
    }
}
