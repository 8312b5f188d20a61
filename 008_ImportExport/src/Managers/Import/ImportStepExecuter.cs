/*
 * Runs an import one step at a time in a fixed order. ExecuteSteps builds a database import
 * manager and import arguments that take their page sizes from user settings. It then puts the
 * package's step statistics into the order given by ImportStepSequence and passes each step that
 * is not yet finished to a single StepHelper. The same converter managers are shared by all steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.Import;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;
using ImportExport.Services;
using ImportExport.Managers.Initialization;
using ImportExport.Managers.Converters;

namespace ImportExport.Managers.Import
{
    public class ImportStepExecuter
    {
        public static void ExecuteSteps(ExportImportPackage eiPackage, SerializablePackage package,
            DateTime date, VersionInfoManager versionManager, string path, string recoveryAnswerPackagePath = null)
        {
            var dbImportManager = new DBServices.EI.Import.ImportManager(eiPackage);

            var importArgs = new ImportArgs(date, ModuleSettings.UserSettings.CommonAppSettings.ExportImportExecuting_NumberInPage,
                ModuleSettings.UserSettings.CommonAppSettings.ExportImportExecuting_CommandInPage, eiPackage.Id, eiPackage.IdShip, versionManager);

            var stepChain = new StepHelper(dbImportManager, versionManager, package, 
                eiPackage, importArgs, path);
            var helper = new ConverterManager();
            var fileHelper = new FileConverterManager();
            // Statistics whose step is not in ImportStepSequence drop out here and are never
            // executed.
            var orderedStatistics = GetOrderedStatstic(eiPackage.Statistics);
            foreach (var stepStatistic in orderedStatistics)
            {
                // Steps that are already finished are skipped, so running the import again on the
                // same package record does not repeat them.
                if (IsImportExecutedFull(stepStatistic))
                    continue;
                stepChain.ExecuteStep(helper, fileHelper, stepStatistic, recoveryAnswerPackagePath);
            }
        }

        private static List<ExportImportStepStatistic> GetOrderedStatstic(List<ExportImportStepStatistic> notOrderedStatistic)
        {
            List<ImportStepEnum> notOrderedSteps = ImportStepSequence.GetOrderedSteps();

            var orderedStatistics = new List<ExportImportStepStatistic>();
            foreach (var stepEnum in notOrderedSteps)
            {
                // Only the first statistic for each step is taken, so a duplicate entry for the
                // same step is ignored.
                ExportImportStepStatistic stat = notOrderedStatistic.Where(i => (i.Step == (int)stepEnum)).FirstOrDefault();
                if (stat != null)
                    orderedStatistics.Add(stat);
            }

            return orderedStatistics;
        }

        private static bool IsImportExecutedFull(ExportImportStepStatistic stepStatustic)
        {
            // A step counts as done once the processed count reaches the package count, for
            // example 10 in the package with 10 processed is done, but 10 with 7 processed is
            // executed.
            return stepStatustic.NumberInPackage <= stepStatustic.NumberProcessed;
        }
    }
}
