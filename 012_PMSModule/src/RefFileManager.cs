/*
 * Static wrappers that the PMS module's views call to load, create, attach, save and delete
 * reference files and library files. Most methods run one data-layer call inside a try. A
 * UserMsgException shows its own message, and any other exception is shown through UserMsg with an
 * operation category. Failure then comes back to the caller as false or null. PMSModuleManager's
 * SetChangeInfoForNewEntity and UpdateChangeInfo are handed to the data layer as delegates.
 * Deleting registers a removing command for ship-owned records before the delete. Template files
 * take a separate path that also decides what happens to the files built from them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using PMSModule.Properties;
using UIMessager.Forms;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule
{
    /// <summary>
    /// Класс для операций с файлами
    /// </summary>
    public static class RefFileManager
    {
        #region Загрузка, создание файлов

        /// <summary>
        /// Загружает все файлы объекта
        /// </summary>
        /// <param name="onlyWithConfirmStates">только со статусами ДАННЫЕ ГОТОВЫ</param>
        public static bool LoadFiles(ref ObservableCollection<PMS_IRefFile> FileList, IChangingEntity FileOwner, bool onlyWithConfirmStates)
        {
            try
            {
                // The ref parameter is replaced by a new collection, not filled in place. Bindings
                // to the old instance keep the old items, and on failure FileList is left as it
                // was.
                FileList = PMS_RefFileManager.GetAllForOwner(FileOwner, onlyWithConfirmStates);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return false;
            }
        }

        /// <summary>
        /// Загружает все файлы объекта
        /// </summary>
        /// <param name="onlyWithConfirmStates">только со статусами ДАННЫЕ ГОТОВЫ</param>
        public static bool LoadFilesOfSwarm(ref ObservableCollection<PMS_FileLibInfo> FileList, bool onlyWithConfirmStates)
        {
            try
            {
                // Same replacement rule as LoadFiles, for library files that are not read through
                // an owner.
                FileList = PMS_FileLibInfo.GetFilesOfSwarm(onlyWithConfirmStates);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return false;
            }
        }

        public static PMS_IRefFile ReloadRefFile(PMS_IRefFile fileSource)
        {
            try
            {
                // Returns null when the reload fails, so callers must check before using the
                // result.
                return PMS_RefFileManager.ReloadFileFrom(fileSource);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return null;
            }
        }

        public static PMS_FileLibInfo ReloadfFile(PMS_FileLibInfo fileSource)
        {
            try
            {
                // Only fileSource.Id is read here. The reloaded file is a new PMS_FileLibInfo
                // built from that id.
                return new PMS_FileLibInfo(fileSource.Id);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return null;
            }
        }

        /// <summary>
        /// Создает новый файл для объекта
        /// </summary>
        public static PMS_IRefFile CreateRefFile(IChangingEntity fileOwner)
        {
            // No try here, so exceptions from CreateFileForOwner reach the caller. The null last
            // argument means no library file is given, unlike AddFileFromLib, which passes one.
            PMS_IRefFile cfile = PMS_RefFileManager.CreateFileForOwner(fileOwner, PMSModuleManager.SetChangeInfoForNewEntity, null);
            return cfile;
        }

        /// <summary>
        /// Сохраняет новый ссылочный файл
        /// </summary>
        public static bool AddNewRefFile(PMS_IRefFile newRefFile)
        {
            try
            {
                // Template files are saved together with their catalogue references and need the
                // new-entity stamping delegate. Any other file is saved through
                // PMS_IRefEntityFile.AddWithFile.
                if (newRefFile is PMS_IRefTemplEntityFile)
                    ((PMS_IRefTemplEntityFile)newRefFile).AddWithFileWithCatalogRefs(PMSModuleManager.SetChangeInfoForNewEntity);
                else
                    ((PMS_IRefEntityFile)newRefFile).AddWithFile();
                
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Creating, ex, true);
                return false;
            }
        }

        /// <summary>
        /// Создает и сохраняет новый ссылочный файл из выбранного ранее файла в папке БД-Главный и привязанного к объекту (Борт, ТО и заявка, Объект, и т.д.)
        /// </summary>
        public static bool AddFileFromLib(PMS_FileLibInfo FileLib, IChangingEntity Owner, bool Export1C = false)
        {
            try
            {
                // A library file already linked to this owner is not linked again, and false is
                // returned. The message appears only when Export1C is false.
                if (PMS_RefFileManager.IsAlreadyOwnerHasFile(Owner, FileLib))
                {
                    //для миграции 1с не надо сообщать
                    if (!Export1C)
                    {
                        UIMessager.Services.Message.MsgInformation.Show(ResourcesMsg.mErAlreadyExistFileInList);
                    }
                    return false;                    
                }

                // The new record is created with FileLib as its source. It is then saved against
                // that existing library file, with both change-info delegates passed on.
                PMS_IRefFile rf = PMS_RefFileManager.CreateFileForOwner(Owner, PMSModuleManager.SetChangeInfoForNewEntity, FileLib);
                if (rf is PMS_IRefTemplEntityFile)
                    ((PMS_IRefTemplEntityFile)rf).AddWithExistedFileFromLibWithCatalogRefs(PMSModuleManager.UpdateChangeInfo, PMSModuleManager.SetChangeInfoForNewEntity);
                else
                    ((PMS_IRefEntityFile)rf).AddWithExistedFileFromLib(PMSModuleManager.UpdateChangeInfo);

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Creating, ex, true);
                return false;
            }
        }

        #endregion

        #region Сохранение, изменение и удаление файла

        /// <summary>
        /// Сохраняет основные сведения о файле и файл
        /// </summary>
        public static bool SaveFile(PMS_FileLibInfo file, out bool WasSaved)
        {
            // WasSaved is false after any exception; otherwise it is whatever file.Save returns.
            // The method's own result only says that no exception occurred.
            WasSaved = false;
            try
            {
                // Change info is stamped on the info record before Save; Save stamps the record of
                // the file data when new data is written.
                PMSModuleManager.UpdateChangeInfo(file, true);
                WasSaved = file.Save();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Saving, ex, true);
                return false;
            }
        }

        /// <summary>
        /// Удаление файла
        /// </summary>
        public static bool DeleteFile(PMS_IRefFile refFile)
        {
            // The catalogue question is asked for template files that other files reference; other
            // files go to the plain confirm branch.
            try
            {
                //для шаблонных файлов првоерка - в библиотеке есть файлы с каталогом
                if ((refFile is PMS_IRefTemplEntityFile) &&
                    ((PMS_IRefTemplEntityFile)refFile).IsExistRefFilesUsedThisTRefFile())
                {
                    //спросить про каталог
                    //0 удал, 1 оставил
                    List<MsgSpecialConfirm.ConfirmVariantType> mConfWars = new List<MsgSpecialConfirm.ConfirmVariantType>{
                        new MsgSpecialConfirm.ConfirmVariantType(ResourcesMsg.mVariantDelFiles, false),
                        new MsgSpecialConfirm.ConfirmVariantType(ResourcesMsg.mVariantNotDelFiles, false)
                    };

                    // Template files other than PMS_SpareLib_File offer a choice between deleting
                    // the files built from the template and keeping them. Spare-library templates
                    // get a plain confirm instead.
                    if (!(refFile is PMS_SpareLib_File))
                    {
                        if (UIMessager.Services.Message.MsgSpecialConfirm.Show(ResourcesMsg.mConfirmDelFileFromList,
                                                                               ResourcesMsg.mWhatToDoInCataloguesUsedTempl, ref mConfWars)
                                                                                == System.Windows.MessageBoxResult.No)
                        {
                            return false;
                        }
                    }                    
                    else
                    {
                        if (MsgConfirm.Show(ResourcesMsg.mConfirmDelFileFromList) == System.Windows.MessageBoxResult.No)
                        {
                            return false;
                        }
                        // Selecting variant 0 in code makes a confirmed spare-library delete
                        // follow the same path as choosing to delete the derived files.
                        mConfWars[0].IsSelected = true;
                    }

                    // Variant 0 deletes the template and every file that uses it, registering a
                    // removing command for each one with its owner's ship. That cast requires each
                    // owner to implement PMS_IIsOwnedByShip. Variant 1 deletes the template but
                    // detaches the derived files from it. If neither variant is selected, nothing
                    // is deleted and true is still returned.
                    if (mConfWars[0].IsSelected)
                    {
                        //удаляем файлы с этого шаблона

                        List<PMS_IRefEntityFile> RefFiles = ((PMS_IRefTemplEntityFile)refFile).GetRefFilesUsedThisTRefFile(true);
                        //нужно также привязать удаление
                        foreach (PMS_IRefEntityFile rf in RefFiles)
                            PMSModuleManager.CreateRemovingCommandIfRequired(rf, ((PMS_IIsOwnedByShip)rf.Owner).IdShip);
                        ((PMS_IRefTemplEntityFile)refFile).DeleteWithRefFile(RefFiles);                    
                    }
                    else if (mConfWars[1].IsSelected)
                    {
                        //этот шаблон не удаляем. Файлы этого шаблона делаем Не с шаблона - отделяем их от шаблона
                        ((PMS_IRefTemplEntityFile)refFile).DeleteAndReleaseRefFilesFromTempl(PMSModuleManager.UpdateChangeInfo);
                    }
                }
                else
                {
                    // For non-template files, a removing command is created only when the owner is
                    // ship-owned, using that ship's id. The file is deleted in either case.
                    if (MsgConfirm.Show(ResourcesMsg.mConfirmDelFileFromList) == System.Windows.MessageBoxResult.No)
                    {
                        return false;
                    }
                    //привязка удаления для шипа
                    if (refFile.Owner is PMS_IIsOwnedByShip)
                        //привязка удаления
                        PMSModuleManager.CreateRemovingCommandIfRequired((PMS_IRefEntityFile)refFile, ((PMS_IIsOwnedByShip)refFile.Owner).IdShip);
                    refFile.Delete();
                }

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Deleting, ex, true);
                return false;
            }
        }

        /// <summary>
        /// Отсоединяет файл от библиотеки и удаляет его тоже
        /// </summary>
        public static bool DeleteFileFromLib(PMS_FileLibInfo file, bool Export1C = false)
        {
            //для миграции 1с не надо сообщать
            if (Export1C)
            {
                // With Export1C, both the confirmation and the catch blocks are skipped, so any
                // exception reaches the caller.
                return DeleteFileFromLibNoMsg(file);
            }
            else
            {
                return DeleteFileFromLibMsg(file);
            }
        }

        public static bool DeleteFileFromLibNoMsg(PMS_FileLibInfo file)
        {
            // The per-ship file links must be loaded here, because FileInfo_ShipList is read right
            // after. A removing command is registered for each link, then the library file itself
            // is deleted.
            file.LoadFileInfo_Ship();

            //привязка удаления для шипов используемх - у них 1с их сама удалит как связанные
            foreach (PMS_FileInfo_Ship fs in file.FileInfo_ShipList)
                PMSModuleManager.CreateRemovingCommandIfRequired(fs);


            file.Delete();                                     

            // Always returns true. A failure shows up only as an exception.
            return true;
        }


        public static bool DeleteFileFromLibMsg(PMS_FileLibInfo file)
        {
            try
            {
                if (MsgConfirm.Show(ResourcesMsg.mConfirmDelFileFromLib) == System.Windows.MessageBoxResult.No)
                {
                    return false;
                }

                // Same steps as DeleteFileFromLibNoMsg, but behind a confirmation and with errors
                // shown to the user.
                file.LoadFileInfo_Ship();

                //привязка удаления для шипов используемх - у них 1с их сама удалит как связанные
                foreach (PMS_FileInfo_Ship fs in file.FileInfo_ShipList)
                    PMSModuleManager.CreateRemovingCommandIfRequired(fs);


                file.Delete();

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Deleting, ex, true);
                return false;
            }
        }

        public static bool IncludeInTempl(PMS_IRefEntityFile FileRef, ITEntity Owner)
        {
            // The confirmation comes before the progress window, so declining shows no window at
            // all.
            if (MsgConfirm.Show(ResourcesMsg.mConfirmIncludeInTemplFile) == System.Windows.MessageBoxResult.No)
                return false;

            // The form is created outside the try so each catch block can still close it. The
            // success path and both error paths each call Close.
            ProgressForm form = new ProgressForm();
            try
            {
                form.Show();

                //нужен формат чтения - noTracking
                PMS_IRefEntityFile rf = PMS_RefFileManager.ReloadFileFrom(FileRef) as PMS_IRefEntityFile;
                        
                // The reloaded copy, not the caller's FileRef, is the one added to the template.
                // Both change-info delegates are passed along.
                rf.IncludeToTemplate(Owner, PMSModuleManager.UpdateChangeInfo, PMSModuleManager.SetChangeInfoForNewEntity);

                form.Close();

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                form.Close();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Saving, ex, true);
                form.Close();
                return false;
            }
        }
        #endregion
    }
}
