using System;
using System.Collections.Generic;
using BaseLib;
using DBServices.UsualEntity;

namespace DBServices.EI.Services
{
    /// <summary>
    /// Static helpers to build, load and save package records for import and export.
    /// </summary>
    public static class ExportImportPackageService
    {
        #region Методы создания новых пакетов

        /// <summary>
        /// Метод создает экземпляр класса для нового пакета импорта
        /// </summary>
        /// <param name="idShip">идентификатор корпуса, которому передается пакет</param>
        /// <param name="packageData">данные пакета</param>
        /// <param name="packageSize">размер пакета</param>
        /// <param name="packageNum">номер пакета</param>
        /// <param name="packageVersion">версия пакета</param>
        /// <param name="packageCreateDate">дата создания пакета</param>
        /// <param name="packageLoadDate">дата дата начала подготовки пакета</param>
        /// <param name="packageUserOuterCreator">данные пользователя, создавшего пакет</param>
        /// <param name="hasFiles">флаг наличия файлов в пакете</param>
        /// <param name="IsEmptyPackage">флаг пустого пакета (ничего не экспортировалось)</param>
        /// <param name="statistics">список статистики экспорта в пакет</param>
        /// <returns></returns>
        public static ExportImportPackage CreateNewImportPackage(int? idShip, byte[] packageData, int packageSize, int packageNum,
                                                  ProgramVersion packageVersion, DateTime packageCreateDate, DateTime packageLoadDate,
                                                  string packageUserOuterCreator, bool hasFiles, bool IsEmptyPackage,
                                                  List<ExportImportStepStatistic> statistics)
        {
            // Import packages record the current user as loader and keep the creator name and
            // version from the package itself.
            return new ExportImportPackage()
            {
                IsExport = false,
                IdShip = idShip,
                Number = packageNum,
                BaseData = packageData,
                PackageSize = packageSize,
                CreateDate = packageCreateDate,
                LoadDate = packageLoadDate,
                IdUserLoader = AppManager.CurrentUser.Id,
                UserOuterCreator = packageUserOuterCreator,
                ProgramVersion = packageVersion,
                HasFiles = hasFiles,
                Statistics = statistics,
                ExecutedPercent = IsEmptyPackage ? 100 : 0
            };
        }

        /// <summary>
        /// Метод создает экземпляр класса для нового пакета экспорта
        /// </summary>
        /// <param name="idShip">идентификатор корпуса, которому передается пакет</param>
        /// <param name="packageData">данные пакета</param>
        /// <param name="packageSize">размер пакета</param>
        /// <param name="packageNum">номер пакета</param>
        /// <param name="packageCreateDate">дата создания пакета</param>
        /// <param name="hasFiles">флаг наличия файлов в пакете</param>
        /// <param name="statistics">список статистики экспорта в пакет</param>
        /// <returns></returns>
        public static ExportImportPackage CreateNewExportPackage(int? idShip, byte[] packageData, int packageSize, int packageNum, DateTime packageCreateDate, bool hasFiles,
                                                  List<ExportImportStepStatistic> statistics)
        {
            // Export packages stamp the current user as creator and the running program version.
            return new ExportImportPackage()
            {
                IsExport = true,
                IdShip = idShip,
                Number = packageNum,
                CreateDate = packageCreateDate,
                BaseData = packageData,
                PackageSize = packageSize,
                IdUserCreator = AppManager.CurrentUser.Id,
                ProgramVersion = AppManager.CommonInfo.Version,
                HasFiles = hasFiles,
                Statistics = statistics
            };
        }


        /// <summary>
        /// The same for a recovery package (the company's, with the ship's whole data, or the
        /// ship's answer to it) or for a package standing for earlier ones: recoveryNumber is the
        /// number of the company's recovery package.
        /// </summary>
        public static ExportImportPackage CreateNewExportPackage(int? idShip, byte[] packageData, int packageSize, int packageNum, DateTime packageCreateDate, bool hasFiles,
                                                  List<ExportImportStepStatistic> statistics, int recoveryNumber, bool isRecoveryPackage)
        {
            var package = CreateNewExportPackage(idShip, packageData, packageSize, packageNum, packageCreateDate, hasFiles, statistics);
            package.RecoveryNumber = recoveryNumber;
            package.IsRecoveryPackage = isRecoveryPackage;
            return package;
        }

        #endregion

        /// <summary>
        /// For the company: the last package sent to the ship is a recovery package and its answer
        /// (the ship's recovery package with the same recovery number) is not fully loaded yet.
        /// </summary>
        public static bool IsAnswerRecoveryPackageNotLoaded(int idShip)
        {
            ExportImportPackage lastExport = ExportImportPackage.LoadLastExportInfo(idShip);
            if (lastExport == null || !lastExport.IsRecoveryPackage)
                return false;
            ExportImportPackage lastImport = ExportImportPackage.LoadLastImportInfo(idShip);
            return lastImport == null || !lastImport.IsRecoveryPackage || lastImport.RecoveryNumber != lastExport.RecoveryNumber
                   || lastImport.WasNotFullLoaded == true;
        }

        /// <summary>
        /// For the ship: the last import was a recovery package and its loading stopped before the
        /// end.
        /// </summary>
        public static bool IsLastImportPackageIsRecoveryAndWasNotFullLoaded()
        {
            return ExportImportPackage.IsLastImportPackageIsRecoveryAndWasNotFullLoaded();
        }

        /// <summary>
        /// Метод проверяет, был ли последний пакет данного корпуса полностью загружен
        /// </summary>
        /// <param name="idShip">Id корпуса</param>
        /// <param name="packageNumber">Номер последнего пакета справочника для корпуса idShip</param>
        /// <returns>true - если пакет полностью загружен</returns>
        public static bool IsLastImportPackageFullLoaded(int? idShip, out int packageNumber)
        {
            // Also returns the number of the last package through the out parameter.
            return ExportImportPackage.IsLastImportPackageFullLoaded(idShip, out packageNumber);
        }

        /// <summary>
        /// Метод получает последний пакет со статистикой для последующей повторной загрузки
        /// </summary>
        /// <param name="idShip">Id корпуса</param>
        /// <param name="packageNumber">номер пакета, сведения о котором требуется загрузить</param>
        public static ExportImportPackage GetLastImportPackageForReImport(int? idShip, int packageNumber)
        {
            // Re-import needs the file contents, so file data is loaded as well.
            bool loadFileDatas = true;
            return ExportImportPackage.GetLastImportInfoForReImport(idShip, packageNumber, loadFileDatas);
        }

        /// <summary>
        /// Метод получает последний пакет со статистикой для последующего просмотра
        /// </summary>
        /// <param name="idShip">Id корпуса</param>
        /// <param name="packageNumber">номер пакета, сведения о котором требуется загрузить</param>
        public static ExportImportPackage GetLastImportPackageForView(int? idShip, int packageNumber)
        {
            // Viewing needs only metadata, so file bytes are skipped to keep the load small.
            bool loadFileDatas = false;
            return ExportImportPackage.GetLastImportInfoForReImport(idShip, packageNumber, loadFileDatas);
        }
        
        /// <summary>
        /// Метод создающий запись о пакете
        /// </summary>
        /// <param name="package">Экземпляр типа ExportImportPackage с данными последнего загружаемого пакета</param>
        public static void AddPackage(ExportImportPackage package)
        {
            package.AddComplex();
            package.ReadyToModify();
        }

        /// <summary>
        /// Метод сохраняющий запись о пакете
        /// </summary>
        /// <param name="package">Экземпляр типа ExportImportPackage с данными последнего загружаемого пакета</param>
        public static void SavePackageAndAddStatistics(ExportImportPackage package)
        {
            package.SavePackageAndAddStatistics();
            package.ReadyToModify();
        }
    }
}
