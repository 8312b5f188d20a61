/*
 * Builds per-step record counts for export/import packages and renders them as text for the
 * import, export, reimport and package-view dialogs. It also computes the executed percentage.
 * Counts come from GetStepList, which asks StepHelper to build one ImportStep per ordered step.
 * Steps with no records are dropped. Packages written by a program version older than
 * FIRST_VERSION_WITH_STEP_STATISTIC that have no stored statistics get them regenerated from the
 * serialized package. Some callers also save them back.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DBServices.UsualEntity;
using ImportExport.Managers.Converters.OldVersionConverter;
using ImportExport.Managers.Import;
using ImportExport.Properties;
using DBServices.EI.Services;
using ImportExport.Managers.Initialization;
using ImportExport.Managers.Converters;

namespace ImportExport.Managers
{
    public class PackageStatistic
    {
        /// <summary>
        /// Import preview shows only the totals in the package, because nothing has been processed
        /// yet.
        /// </summary>
        public static string GetTextForImport(ImportExport.SerializableEntities.SerializablePackage package, string pathToPackage)
        {
            List<ExportImportStepStatistic> statistic = GenerateNewStatistic(package, pathToPackage);
            return StatisticToString(statistic, false);
        }

        /// <summary>
        /// Returns null and sets hasDataForExportExecuting to false when no step has records. With
        /// exportFiles false the FileContent step is excluded, so file contents neither appear in
        /// the text nor count as data to export.
        /// </summary>
        public static string GetTextForExport(ImportExport.SerializableEntities.SerializablePackage package, out bool hasDataForExportExecuting, bool exportFiles = true)
        {
            List<ExportImportStepStatistic> statistic;
            if (exportFiles)
            {
                statistic = GenerateNewStatistic(package);
            }
            else
            {
                List<ImportStepEnum> excludeSteps = new List<ImportStepEnum>() { ImportStepEnum.FileContent };
                statistic = GenerateNewStatistic(package, null, false, excludeSteps);
            }

            if (statistic.Count > 0)
            {
                hasDataForExportExecuting = true;
                return StatisticToString(statistic, false);
            }
            else
            {
                hasDataForExportExecuting = false;
                return null;
            }
        }

        /// <summary>
        /// Только для Последней "записи о зарузке"
        /// </summary>
        public static string GetTextForReimport(int? idShip, ImportExport.SerializableEntities.SerializablePackage package, string pathToPackage)
        {
            ExportImportPackage eiPackage =
                ExportImportPackageService.GetLastImportPackageForView(idShip, package.PackageNumber);

            if (NeedGenerateStatistic(eiPackage))
            {
                eiPackage.Statistics = GenerateNewStatistic(package, pathToPackage);
                OldVersionConverter.ConvertImportStep(eiPackage);
            }
            else
            {
                eiPackage.LoadStatistic();
            }

            return StatisticToString(eiPackage.Statistics, true);
        }

        public static string GetTextForViewPackage(ExportImportPackage eiPackage, out bool packageWasChanged)
        {
            // An ExecutedPercent of exactly 100 marks a fully loaded package, whose processed
            // counts are then hidden.
            bool packageWasFullLoaded = eiPackage.ExecutedPercent == 100;
            if (NeedGenerateStatistic(eiPackage))
            {
                packageWasChanged = true;
                // packageWasChanged tells the caller that statistics were regenerated and saved.
                // The returned text can be null if the stored package data fails to deserialize.
                return CreateStatisticForOldPackage(eiPackage.Id, packageWasFullLoaded);
            }
            else
            {
                if (eiPackage.Statistics == null)
                    eiPackage.LoadStatistic();

                packageWasChanged = false;
                // Processed counts are shown only for an import that has not fully loaded. Exports
                // and finished imports show totals alone.
                bool showProcessed = !packageWasFullLoaded && !eiPackage.IsExport;
                return StatisticToString(eiPackage.Statistics, showProcessed);
            }
        }

        public static List<DBServices.UsualEntity.ExportImportStepStatistic> GenerateNewStatistic(
            ImportExport.SerializableEntities.SerializablePackage package, string pathToPackage = null, bool dontCountFiles = false, List<ImportStepEnum> excludeSteps = null)
        {
            List<ExportImportStepStatistic> statistic = new List<ExportImportStepStatistic>();
            foreach (ImportStep importStep in GetStepList(package, pathToPackage, dontCountFiles, excludeSteps))
            {
                // Steps with a zero count are skipped, so an empty result means the package has
                // nothing to process. NumberProcessed starts at 0 for every step kept.
                if (importStep.Count > 0)
                    statistic.Add(new ExportImportStepStatistic()
                    {
                        Step = importStep.StepInt,
                        NumberInPackage = importStep.Count,
                        NumberProcessed = 0,
                    });
            }
            return statistic;
        }

        public static void CreateStatisticForOldImportPackage(ImportExport.SerializableEntities.SerializablePackage package, ExportImportPackage eiPackage)
        {
            // Converts and saves only when the package needs statistics. Otherwise this does
            // nothing.
            if (NeedGenerateStatistic(eiPackage))
            {
                ConvertOldPackage(eiPackage, package);
            }
        }

        /// <summary>
        /// Sums totals and processed counts over all steps. A null processed count counts as 0, and
        /// any step's processed count is capped at its own total. Example: a step of 10 with 12
        /// processed and a step of 30 with 5 processed give 15 of 40, which is 37.5 and rounds away
        /// from zero to 38. With no records at all, 0 &gt;= 0 returns 100 before the division is
        /// reached. Statistics must already be loaded.
        /// </summary>
        public static int GetExecutedProcent(ExportImportPackage eiPackage)
        {
            int allRecordNumber = 0;
            decimal allRecordProcessed = 0;

            foreach (var stepStatistic in eiPackage.Statistics)
            {
                allRecordNumber += stepStatistic.NumberInPackage;

                int processed = (stepStatistic.NumberProcessed == null ? 0 : (int)stepStatistic.NumberProcessed);
                if (processed > stepStatistic.NumberInPackage)
                    processed = stepStatistic.NumberInPackage;

                allRecordProcessed += processed;
            }

            if (allRecordProcessed >= allRecordNumber)
                return 100;
            else
            {
                decimal procent = allRecordProcessed / allRecordNumber * 100;
                return (int)Math.Round(procent, MidpointRounding.AwayFromZero);
            }
        }

        public static bool HasFilesInSerializedPackage(SerializableEntities.SerializablePackage package)
        {
            return GetCountOfFilesInSerializedPackage(package) > 0;
        }

        public static bool HasFilesInRealPackage(string archivePacketPath)
        {
            return FileDataImporter.GetCountFilesInPackage(archivePacketPath) > 0;
        }

        public static int GetCountOfFilesInSerializedPackage(SerializableEntities.SerializablePackage package)
        {
            // A non-empty FileContentList is taken as the file count. Otherwise files are counted
            // across the entity lists.
            int n = package.FileContentList.Count;

            if (n > 0)
                return n;

            // File infos count only when they carry file data. Every attached file of added job
            // history records counts, as does every entry of JobHistoryAttachedFilesToAdd.
            return 
                package.FilesToAdd.Where(item => item.HasFileData).Count()
                + package.FilesToModify.Where(item => item.HasFileData).Count()
                + package.JobHistoryRecordsToAdd.SelectMany(job => job.AttachedFiles).Count()
                + package.JobHistoryAttachedFilesToAdd.Count()
                + package.DMS_FileInfosToAdd.Where(f => f.HasFileData).Count()
                + package.DMS_FileInfosToModify.Where(f => f.HasFileData).Count();
        }

        public static int GetCountOfFilesInRealPackage(string archivePacketPath)
        {
            return FileDataImporter.GetCountFilesInPackage(archivePacketPath);
        }
        
        #region private методы

        static string CreateStatisticForOldPackage(int idPackage, bool packageWasFullLoaded)
        {
            // Reloads the package record by id and deserializes its stored base data to rebuild
            // the statistics.
            ExportImportPackage eiPackage = new ExportImportPackage(idPackage);
            SerializableEntities.SerializablePackage package = PackageSerializationManager.Deserialize(eiPackage.GetBaseData());
            if (package != null)
            {
                ConvertOldPackage(eiPackage, package);

                bool showProcessed = !packageWasFullLoaded && !eiPackage.IsExport;
                return StatisticToString(eiPackage.Statistics, showProcessed);
            }

            return null;
        }

        /// <summary>
        /// The order matters. Statistics are generated, their step numbers converted, and the file
        /// flag set before the save, so the stored record holds the converted steps and the
        /// HasFiles value.
        /// </summary>
        static void ConvertOldPackage(ExportImportPackage eiPackage, SerializableEntities.SerializablePackage package)
        {
            eiPackage.Statistics = GenerateNewStatistic(package);
            OldVersionConverter.ConvertImportStep(eiPackage);
            eiPackage.HasFiles = HasFilesInSerializedPackage(package);
            ExportImportPackageService.SavePackageAndAddStatistics(eiPackage);
        }

        static List<ImportStep> GetStepList(SerializableEntities.SerializablePackage package, string archivePacketPath, bool dontCountFiles, List<ImportStepEnum> excludeSteps = null)
        {
            // Steps come in the order ImportStepSequence defines, and that order is kept in every
            // statistic list and in the rendered text.
            var steps = ImportStepSequence.GetOrderedSteps();
            var helper = new ConverterManager();
            var fileHelper = new FileConverterManager();
            List<ImportStep> results = new List<ImportStep>();

            foreach (var enumStep in steps)
            {
                // A step is left out only if it appears in excludeSteps. A null list keeps every
                // step, including those with zero records.
                if (excludeSteps == null || excludeSteps.Where(i => i == enumStep).Count() == 0)
                    results.Add(StepHelper.GenerateStep(helper, fileHelper, package, enumStep, archivePacketPath, dontCountFiles));
            }
            return results;
        }

        static string StatisticToString(List<ExportImportStepStatistic> statistic, bool showProcessed)
        {
            // Language and file labels are refreshed first, so step names come out in the current
            // UI language. Each line reads either "name processed of total" or "name total".
            BaseApplicationClasses.Helpers.LanguageHelper.SetLanguage();
            OwnedFileInitializer.RefreshTextLabels();
            System.Text.StringBuilder record = new System.Text.StringBuilder();
            var helper = new ConverterManager();
            var fileHelper = new FileConverterManager();
            foreach (ExportImportStepStatistic stepStatistic in statistic)
                if (showProcessed)
                    record.AppendLine(String.Format("{0} {1} {2} {3}",
                        StepHelper.GetText(helper, fileHelper, stepStatistic),
                        stepStatistic.NumberProcessed,
                        ResourcesPMS.txtOf,
                        stepStatistic.NumberInPackage));
                else
                    record.AppendLine(String.Format("{0} {1}",
                        StepHelper.GetText(helper, fileHelper, stepStatistic),
                        stepStatistic.NumberInPackage
                    ));

            return record.ToString();
        }

        /// <summary>
        /// Regeneration is needed only when the package predates step statistics and none are
        /// stored. Newer packages with an empty list are left as they are. As a side effect, this
        /// loads Statistics if they were not loaded.
        /// </summary>
        static bool NeedGenerateStatistic(ExportImportPackage eiPackage)
        {
            VersionInfoManager versionInfoManager = new VersionInfoManager(eiPackage.ProgramVersion);
            if (versionInfoManager.IsVersionLessThen(Module.FIRST_VERSION_WITH_STEP_STATISTIC))
            {
                if (eiPackage.Statistics == null)
                    eiPackage.LoadStatistic();

                if (eiPackage.Statistics.Count == 0)
                    return true;
            }
            return false;
        }
        #endregion
    }
}
