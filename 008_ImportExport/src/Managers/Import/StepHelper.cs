/*
 * Counts, runs and labels the steps of a step-by-step import. Each step is first offered to the
 * FileConverterManager and ConverterManager passed in, which look up an add or edit converter for
 * it. Steps that neither manager claims fall to a switch covering the recovery answer package,
 * delete commands, old-format requisition files and file content. The instance keeps the package,
 * database import manager, arguments and package path from its constructor for ExecuteStep, while
 * GenerateStep and GetText are static and use only their parameters.
 */
using DBServices.UsualEntity;
using ImportExport.Managers.Converters;
using System;
using System.Linq;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Initialization;
using BaseLib;
using ImportExport.Managers.Recovering;
using DBServices.EI.Import;
using ImportExport.Managers.CorrectBugs;

namespace ImportExport.Managers.Import
{
    /// <summary>
    /// Вспомогательные функции для пошагового импорта.
    /// </summary>
    public class StepHelper
    {
        #region fields

        /// <summary>
        /// Database-side import manager, handed to every converter and to FileDataImporter when a
        /// step runs.
        /// </summary>
        private DBServices.EI.Import.ImportManager _dbImportManager;

        private VersionInfoManager _versionManager;

        /// <summary>
        /// Package for import.
        /// </summary>
        private SerializablePackage _package;

        /// <summary>
        /// Для использования методов конвертеров.
        /// </summary>
        private ExportImportPackage _eiPackage;

        /// <summary>
        /// Параметры импорта.
        /// </summary>
        private ImportArgs _args;

        /// <summary>
        /// Путь к пакету импорта.
        /// </summary>
        private string _path;

        #endregion fields

        #region implementation

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="dbImportManager"></param>
        /// <param name="versionManager"></param>
        /// <param name="package">Пакет с данными.</param>
        /// <param name="eiPackage">noNLS</param>
        /// <param name="args">noNLS</param>
        /// <param name="path">Путь к пакету импорта.</param>
        public StepHelper(DBServices.EI.Import.ImportManager dbImportManager, VersionInfoManager versionManager, SerializablePackage package, ExportImportPackage eiPackage, ImportArgs args, string path)
        {
            _dbImportManager = dbImportManager;
            _versionManager = versionManager;
            _package = package;
            _eiPackage = eiPackage;
            _args = args;
            _path = path;
        }


        /// <summary>
        /// Создает шаг обработчика.
        /// </summary>
        /// <param name="helper">В соответствии с каким классом создается шаг при апдейте записей...</param>
        /// <param name="fileHelper">В соответствии с каким классом создается шаг при апдейте записей...</param>
        /// <param name="package">... находящихся в этом пакете.</param>
        /// <param name="step">noNLS</param>
        /// <returns>noNLS</returns>
        public static ImportStep GenerateStep(ConverterManager helper, FileConverterManager fileHelper, SerializablePackage package, ImportStepEnum step, string archivePacketPath, bool dontCountFiles)
        {
            // count is assigned on every path: the converter lookups set it through out, and the
            // switch either overwrites it or keeps the zero they leave.
            int count;
            // DMS and company logo file steps are counted straight from the package lists; when
            // the matching list is empty the condition fails, and the step falls through to the
            // converter lookups and the switch instead.
            if (step == ImportStepEnum.DMS_FileInfo_Add && package.DMS_FileInfosToAdd.Count() > 0)
            {
                count = package.DMS_FileInfosToAdd.Count();
            }
            else if (step == ImportStepEnum.DMS_FileInfo_Edit && package.DMS_FileInfosToModify.Count() > 0)
            {
                count = package.DMS_FileInfosToModify.Count();
            }
            else if (step == ImportStepEnum.CompanySettingLogo_File_Add && package.CompanyFileInfosToAdd.Count() > 0)
            {
                count = package.CompanyFileInfosToAdd.Count();
            }
            else if (step == ImportStepEnum.CompanySettingLogo_File_Edit && package.CompanyFileInfosToModify.Count() > 0)
            {
                count = package.CompanyFileInfosToModify.Count();
            }
            else
            {
                // ConverterManager is asked before FileConverterManager, the reverse of the order
                // in ExecuteStep and GetText. Because of short-circuiting, the second lookup runs
                // only when the first finds no converter, and the switch runs only when both fail,
                // with count left at 0.
                if (!GetCount(helper, package, step, out count) && !GetCount(fileHelper, package, step, out count))
                {
                    switch (step)
                    {
                        case ImportStepEnum.CreateRecoveryAnswerPackage:
                            // At most one recovery answer is counted: 1 only for a recovery
                            // package that came from the company while the ship module is running,
                            // otherwise 0.
                            count = package.IsRecoverPackage && AppManager.CommonInfo.Module_IsShip && package.FromCompany ? 1 : 0;
                            break;
                        case ImportStepEnum.DeleteCommand:
                            count = package.Commands.Count();
                            break;
                        case ImportStepEnum.RequisitionFileInfo_Add_OLD:
                            count = package.RequisitionFileInfosToAdd.Count();
                            break;
                        case ImportStepEnum.RequisitionFileInfo_Edit_OLD:
                            count = package.RequisitionFileInfosToModify.Count();
                            break;
                        case ImportStepEnum.FileContent:
                            // With dontCountFiles set, count keeps the 0 left by the failed
                            // lookups; otherwise files are counted in the archive when its path is
                            // given, or else in the serialized package object.
                            if (!dontCountFiles)
                            {
                                if (archivePacketPath != null)
                                {
                                    count = PackageStatistic.GetCountOfFilesInRealPackage(archivePacketPath);
                                }
                                else
                                {
                                    count = PackageStatistic.GetCountOfFilesInSerializedPackage(package);
                                }
                            }
                            break;
                        default:
                            count = 0;
                            break;
                    }
                }
            }

            return new ImportStep(step, count);
        }

        /// <summary>
        /// Выдает количество записей шага импорта при добавлении и обновлении записей.
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="package"></param>
        /// <param name="step"></param>
        /// <param name="number">Количество записей этого типа в текущем пакете данных.</param>
        /// <returns></returns>
        private static bool GetCount(ConverterManager helper, SerializablePackage package, ImportStepEnum step, out int number)
        {
            // An add converter takes precedence over an edit converter for the same step; number
            // is 0 and false is returned when neither exists, which lets GenerateStep try the next
            // manager.
            var converter = helper.GetConverter_Added(step);
            if (converter != null)
            {
                number = converter.ToConverter.GetCount_Add(package);
                return true;
            }
            converter = helper.GetConverter_Edited(step);
            if (converter != null)
            {
                number = converter.ToConverter.GetCount_Edit(package);
                return true;
            }
            number = 0;
            return false;
        }

        /// <summary>
        /// Выдает количество записей шага импорта при добавлении и обновлении записей регионального формата.
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="package"></param>
        /// <param name="step"></param>
        /// <param name="number">Количество записей этого типа в текущем пакете данных.</param>
        /// <returns></returns>
        public static bool GetCount(FileConverterManager helper, SerializablePackage package, ImportStepEnum step, out int number)
        {
            // Mirrors the ConverterManager overload for file converters: add converters again win
            // over edit converters, and a return of false with 0 means no file converter handles
            // the step.
            var converter = helper.GetConverter_Added(step);
            if (converter != null)
            {
                number = converter.ToConverter.GetCount_Add(package);
                return true;
            }
            converter = helper.GetConverter_Edited(step);
            if (converter != null)
            {
                number = converter.ToConverter.GetCount_Edit(package);
                return true;
            }
            number = 0;
            return false;
        }

        /// <summary>
        /// Выполняет очередной шаг обработчика.
        /// </summary>
        /// <param name="stepStatistic"></param>
        /// <param name="recoveryAnswerPackagePath"></param>
        internal void ExecuteStep(ConverterManager helper, FileConverterManager fileHelper, ExportImportStepStatistic stepStatistic, string recoveryAnswerPackagePath)
        {
            ImportStepEnum step = (ImportStepEnum)stepStatistic.Step;
            // File converters are tried first, then ordinary converters; a true return from either
            // ExecuteStep ends the method before the switch.
            if (fileHelper.ExecuteStep(_package, _dbImportManager, _args, step, _eiPackage, stepStatistic)) { return; }

            if (helper.ExecuteStep(_package, _dbImportManager, _args, step, _eiPackage, stepStatistic)) { return; }

            // Steps that neither manager claims and that have no case here are skipped without
            // error.
            switch (step)
            {
                case ImportStepEnum.CreateRecoveryAnswerPackage:
                    // The answer package is built from the package's LastExportPackageNumber, and
                    // recoveryAnswerPackagePath is passed in with it.
                    RecoverManager.CreateRecoveryAnswerPackage(_package.LastExportPackageNumber, recoveryAnswerPackagePath, _eiPackage, stepStatistic);
                    break;
                case ImportStepEnum.DeleteCommand:
                    new CommandFromSerializeConverter(_package, _dbImportManager, _args).Convert(_eiPackage, stepStatistic);
                    break;
                case ImportStepEnum.RequisitionFileInfo_Add_OLD:
                case ImportStepEnum.RequisitionFileInfo_Edit_OLD:
                    // Both old requisition steps run the same conversion call.
                    Converters.OldVersionConverter.OldVersionConverter_2_1_14.ConvertRequestionFiles(_dbImportManager, _package, _eiPackage, _args, stepStatistic);
                    break;
                case ImportStepEnum.FileContent:
                    new FileDataImporter(_path, _dbImportManager).ImportContent(_eiPackage, stepStatistic, fileHelper);
                    break;
            }
        }

        /// <summary>
        /// Выдает текст очередного шага обработчика.
        /// </summary>
        /// <param name="stepStatistic"></param>
        /// <returns></returns>
        internal static string GetText(ConverterManager helper, FileConverterManager fileHelper, ExportImportStepStatistic stepStatistic)
        {
            ImportStepEnum step = (ImportStepEnum)stepStatistic.Step;

            string text;
            // Text lookup follows the same order as ExecuteStep, file converters before ordinary
            // ones, and takes the add or edit text of whichever converter is found.
            if (GetStepText(fileHelper, step, out text)) { return text; }

            if (GetStepText(helper, step, out text)) { return text; }

            switch (step)
            {
                case ImportStepEnum.CreateRecoveryAnswerPackage:
                    return Properties.Resources.txtCreationOfRecoveryAnswer;
                case ImportStepEnum.DeleteCommand:
                    return Properties.ResourcesPMS.txtDeleted;
                case ImportStepEnum.FileContent:
                    return Properties.ResourcesPMS.txtFileContent;
                case ImportStepEnum.RequisitionFileInfo_Add_OLD:
                    return Properties.ResourcesPMS.txtRequisitionFileInfoAdded;
                case ImportStepEnum.RequisitionFileInfo_Edit_OLD:
                    return Properties.ResourcesPMS.txtRequisitionFileInfoEdited;
            }

            // Steps with no converter and no case here get an empty string, not null.
            return "";
        }
        /// <summary>
        /// Add converter text is preferred over edit text; text is null when no converter matches,
        /// so callers must check the return value.
        /// </summary>
        private static bool GetStepText(ConverterManager helper, ImportStepEnum step, out string text)
        {
            var converter = helper.GetConverter_Added(step);
            if (converter != null)
            {
                text = converter.StepText_Add;
                return true;
            }
            converter = helper.GetConverter_Edited(step);
            if (converter != null)
            {
                text = converter.StepText_Edit;
                return true;
            }
            text = null;
            return false;
        }
        /// <summary>
        /// File-converter counterpart of the lookup above, with the same add-before-edit order and
        /// the same null text when nothing matches.
        /// </summary>
        public static bool GetStepText(FileConverterManager helper, ImportStepEnum step, out string text)
        {
            var converter = helper.GetConverter_Added(step);
            if (converter != null)
            {
                text = converter.StepText_Add;
                return true;
            }
            converter = helper.GetConverter_Edited(step);
            if (converter != null)
            {
                text = converter.StepText_Edit;
                return true;
            }
            text = null;
            return false;
        }
        #endregion implementation
    }
}
