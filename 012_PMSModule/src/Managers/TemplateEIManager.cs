using BaseLib;
using DBServices.PMS;
using ImportExport;
using System;
using UIMessager.Forms;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule.Managers
{
    //класс экспорта/импорта шаблонов
    internal class TemplateEIManager
    {
        /// <summary>
        /// Asks for a target file and exports all templates to it; success is reported only when
        /// the export returned true.
        /// </summary>
        public static void ExportTemplatesExecute()
        {
            //выбираем файл для сохранения
            string filePath = FileDialogManager.ChooseFileForSaving("tmpl", "templates");
            if (filePath == null)
                return;

            //экспортируем шаблоны в файл
            var pr = new ProgressForm();
            pr.Show();
            // The flag holds the export result; Export returning false is treated as nothing to
            // report, with no error shown.
            bool isImported = exportTemplates(filePath);
            pr.Close();

            //если есть успешный результат, то выводим информационное сообщение
            if (isImported)
                MsgInformation.Show("Шаблоны были успешно экспортированы в файл!");
        }

        /// <summary>
        /// afterImportedMethod runs only after a successful import and before the information
        /// message.
        /// </summary>
        public static void ImportTemplatesExecute(Action afterImportedMethod)
        {
            //выбираем файл для загрузки
            string filePath = FileDialogManager.ChooseFileForOpening("tmpl", "templates");
            if (filePath == null)
                return;

            //импортируем шаблоны из файла
            var pr = new ProgressForm();
            pr.Show();
            bool isImported = importTemplates(filePath);
            pr.Close();

            //если есть успешный результат, то выводим информационное сообщение
            if (isImported)
            {
                if (afterImportedMethod != null)
                    afterImportedMethod();
                MsgInformation.Show("Шаблоны были успешно Импортированы из файла!");
            }
        }

        /// <summary>
        /// Both files must be chosen before anything runs; cancelling either one aborts.
        /// </summary>
        public static void SetTemplateCodesExecute(Action afterImportedMethod)
        {
            //выбираем файл для загрузки
            string filePath = FileDialogManager.ChooseFileForOpening("tmpl", "templates");
            if (filePath == null)
                return;

            //выбираем файл для сохранения лога
            string logPath = FileDialogManager.ChooseFileForSaving("txt", "Code setting LOG");
            if (logPath == null)
                return;

            //установливаем коды шаблонам и их объектам из файла, после чего открываем лог
            var pr = new ProgressForm();
            pr.Show();
            // setTemplateCodes opens the log on both success and failure.
            bool isSetted = setTemplateCodes(filePath, logPath);
            pr.Close();

            //если есть успешный результат, то выводим информационное сообщение
            if (isSetted)
            {
                afterImportedMethod?.Invoke();
                MsgInformation.Show("Коды проставлены из файла! Посмотрите комментарии в логе!");
            }
        }

        /// <summary>
        /// Marks the template with its template objects for release from code; the refresh callback
        /// runs even when marking failed.
        /// </summary>
        public static void CheckTemplateFreeFromCode(PMS_Template template, Action afterImportedMethod)
        {
            //отмечаем шаблон для освобождения от кода 
            try
            {
                // The true argument selects marking rather than immediate release; the actual
                // release happens through a saved package in FreeTemplatesFromFileExecute.
                DBServices.TemplDBSubordination.PMS_TemplatesFreeFromCodes.FreeOrCheckFreeTemplateWithTObjectsFromCode(template.Id, true);
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Common, ex, true);
            }

            //вызываем метод обновления
            if (afterImportedMethod != null)
                afterImportedMethod();
        }

        public static void SaveTemplateCheckingFreeFromCodeExecute()
        {
            //выбираем файл для сохранения
            string filePath = FileDialogManager.ChooseFileForSaving("ftmpl", "TemplatesForFree");
            if (filePath == null)
                return;

            //сохраняем шаблоны в файл
            var pr = new ProgressForm();
            pr.Show();
            bool isImported = saveTemplateCheckingFreeFromCode(filePath);
            pr.Close();

            //если есть успешный результат, то выводим информационное сообщение
            if (isImported)
                MsgInformation.Show("Шаблоны помеченные для освобождения были успешно сохранены в файл!");
        }

        /// <summary>
        /// Loads a package saved by SaveTemplateCheckingFreeFromCodeExecute and releases the listed
        /// templates from their codes.
        /// </summary>
        public static void FreeTemplatesFromFileExecute(Action afterImportedMethod)
        {
            //выбираем файл для загрузки
            string filePath = FileDialogManager.ChooseFileForOpening("ftmpl", "TemplatesForFree");
            if (filePath == null)
                return;

            //освобождаем шаблоны (отвязываем их от шаблонов SolbeNia) из файла
            var pr = new ProgressForm();
            pr.Show();
            bool isImported = freeTemplatesFromFile(filePath);
            pr.Close();

            //если есть успешный результат, то выводим информационное сообщение
            if (isImported)
            {
                if (afterImportedMethod != null)
                    afterImportedMethod();
                MsgInformation.Show("Шаблоны были успешно освобождены от кода и теперь больше не связаны с шаблонами SolbeNia!");
            }
        }

        #region Методы для обработки exp/imp
        //метод сохранения шаблонов в файл
        private static bool exportTemplates(string resultFilePath)
        {
            //создаем экспотера и экспортируем все шаблоны в заранее указанный путь
            try
            {
                var exporter = new PMSTemplatesExportImport.Exporter();
                bool isNotEmpty = exporter.Export(resultFilePath);

                // Export's result is passed on directly, so false suppresses the success message
                // without showing an error.
                return isNotEmpty;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Common, ex, true);
            }

            return false;
        }

        //метод импорта шаблонов из файла
        private static bool importTemplates(string resultFilePath)
        {
            //создаем объект ипортера и загружаем шаблоны в базу из указанного файла
            try
            {
                var importer = new PMSTemplatesExportImport.Importer();
                // The package is loaded first only to read its version, which decides whether the
                // import may go on.
                int pakageVersion = importer.LoadPackageAndGetVersion(resultFilePath);

                //проверяем версию шаблона по ранее загруженному элементу, если версия загружаемых данных ниже, чем установлено, то выводим сообщение и останавливаем импорт
                int? lastVersion = PMS_Template.GetActualSolbeniaTemplateVersion();
                // An equal version is allowed, so the same package can be imported again; when no
                // version was loaded before, any package is accepted.
                if (lastVersion != null && lastVersion.Value > pakageVersion)
                {
                    MsgError.Show($"Невозможно выполнить импорт, т.к. версия пакета ({pakageVersion}) меньше последней загруженной версии шаблонов ({lastVersion.Value})!");
                    return false;
                }


                //выполняем загрузку в БД
                importer.Import();

                return true;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Saving, ex, true);
            }

            return false;
        }

        //метод установки кодов шаблонам из файла
        private static bool setTemplateCodes(string resultFilePath, string logPath)
        {
            try
            {
                //создаем объект, загружаем шаблоны и обновляем коды у шаблонов, которые еще не установили
                var codeSetter = new PMSTemplatesExportImport.CodeSetter(logPath);
                codeSetter.SetCodes(resultFilePath);

                return true;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Saving, ex, true);
            }
            finally
            {
                //открываем лог
                try
                {
                    // Runs in finally so the user can see the log after a failure too; a failure
                    // to open it gets its own message and does not change the result.
                    FileManager.OpenFile(logPath, null);
                }
                catch (Exception)
                {
                    MsgError.Show($"Не удалось открыть лог {logPath}!");
                }
            }

            return false;
        }

        //метод сохранения шаблонов в файл по шаблонам, помеченным для освобождения
        private static bool saveTemplateCheckingFreeFromCode(string resultFilePath)
        {
            try
            {
                // Writes only the templates earlier marked through CheckTemplateFreeFromCode.
                PMSTemplatesExportImport.CheckedFreeFromCode.CheckedFreeTemplateManager.SaveCheckedForFreeTemplatesToPackage(resultFilePath);
                return true;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Common, ex, true);
            }

            return false;
        }

        //метод освобождения шаблонов из файла
        private static bool freeTemplatesFromFile(string resultFilePath)
        {
            try
            {
                // Any exception is shown as a saving error and gives false, so the caller neither
                // refreshes nor reports success.
                PMSTemplatesExportImport.CheckedFreeFromCode.CheckedFreeTemplateManager.FreeTemplatesLoadedFromPackage(resultFilePath);
                return true;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Saving, ex, true);
            }

            return false;
        }
        #endregion
    }
}
