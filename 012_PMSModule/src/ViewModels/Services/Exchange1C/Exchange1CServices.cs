/*
 * Reads an XML catalogue export from a file and sorts its elements into folders, spares, units,
 * files and volumes. It then compares each spare with the database record that has the same Ref,
 * to decide whether the spare must be added, changed or deleted. The constructor runs this
 * analysis straight away, so ShowData1C can report the counts before anything is written.
 * Exchange1C then applies the changes in a fixed order: catalogue, folder tree, additional
 * section, spares, optionally files, and finally folder deletion. Every stage reads the lists that
 * the analysis filled in. Const1C supplies the element names and the XML namespace used for every
 * lookup.
 */
using BaseLib.CustomLog;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;
using UIMessager;

namespace PMSModule.ViewModels.Services.Exchange1C
{
    /// <summary>
    /// Every list field below is null until AnalyzeXmlFile runs. The constructor calls it, so an
    /// instance is ready for ShowData1C or Exchange1C once it is built, unless Error reports a
    /// parsing failure.
    /// </summary>
    internal class Exchange1CServices
    {
        //Constructors
        //=======================
        public ErrorTypeOnAnalyzeXmlFile Error = ErrorTypeOnAnalyzeXmlFile.None;
        /// <summary>
        /// Set by LoadChangesFromXmlFile to the stage that failed. It stays None on success and is
        /// never reset within this class, so a value from an earlier run on the same instance
        /// persists.
        /// </summary>
        public ErrorTypeOnExchange1CExecute Exchange1CError = ErrorTypeOnExchange1CExecute.None;
        /// <summary>
        /// Any exception thrown while loading or analysing the file becomes Error = Parsing.
        /// Per-spare problems inside FillCollection are only logged and do not change Error.
        /// </summary>
        public Exchange1CServices(string FilePath, bool IsIgnoreFiles)
        {
            _FilePath = FilePath;
            _IsIgnoreFiles = IsIgnoreFiles;
            // Clearing the cache makes the first comparison in FillCollection load the
            // manufacturer catalogs from the database.
            _ManufacturerCatalogsList = null;

            try
            {
                AnalyzeXmlFile();
            }
            catch (Exception xmlE)
            {
                Logger<Log1C>.LogExeption(xmlE, "Error parsing file!");
                Error = ErrorTypeOnAnalyzeXmlFile.Parsing;
            }
        }
        //=======================
        //Properties
        //=======================
        private ObservableCollection<PMS_SpareManufacturerCatalog> _ManufacturerCatalogsList;
        /// <summary>
        /// Loaded lazily on first access through GetAllActive, then reused for every later
        /// comparison and spare update on this instance.
        /// </summary>
        public ObservableCollection<PMS_SpareManufacturerCatalog> ManufacturerCatalogsList
        {
            get
            {
                if (_ManufacturerCatalogsList == null)
                    _ManufacturerCatalogsList = PMS_SpareManufacturerCatalog.GetAllActive();
                return _ManufacturerCatalogsList;
            }
        }
        string _FilePath;
        bool _IsIgnoreFiles;
        #region Parameters Catalogue and Sections
        /// <summary>
        /// Filled by LoadChangesFromXmlFile before goTree runs. goTree reads idCatalogue.Value,
        /// which throws while this is still null.
        /// </summary>
        int? idCatalogue = null;
        #endregion
        #region Parameters Spare
        #region Lists
        /// <summary>
        /// Non-folder catalogue elements. FillCollection distributes them into the three lists
        /// below, and an element can land in at most one of them.
        /// </summary>
        List<XElement> SparesOnly;
        List<XElement> SparesOnlyToAdd;
        List<XElement> SparesOnlyToChange;
        List<XElement> SparesOnlyToDelete;
        #endregion
        #endregion

        #region Parameters Unit
        #region Lists
        /// <summary>
        /// Unit elements, passed unchanged to SetPMS_SpareLib when new spares are built.
        /// </summary>
        List<XElement> UnitList;
        #endregion
        #endregion

        #region Parameters File
        #region Lists
        /// <summary>
        /// All file elements. They are split by DeletionMark into the add/change list and the
        /// delete list.
        /// </summary>
        List<XElement> FileList;
        List<XElement> FileListToAdd;
        List<XElement> FileListToDel;
        //Tom
        List<XElement> TomList;
        #endregion
        #endregion

        #region Parameters SparesGlobalSection
        #region Lists
        //The set of all group spares
        List<XElement> SparesFolderAll;
        /// <summary>
        /// Folders without the deletion mark. goTree creates or updates sections from this list.
        /// </summary>
        List<XElement> SparesFolder;
        /// <summary>
        /// Deletion-marked folders. goTree never creates sections from these; they are handled only
        /// by DelFolders.
        /// </summary>
        List<XElement> SparesFolderToDel;
        #endregion
        #endregion

        //=======================
        //Methods
        //=======================
        public void AnalyzeXmlFile()//Анализ XML файла
        {
            // XDocument.Load throws for a missing or malformed file, and the constructor turns
            // that into the Parsing error.
            XDocument xdoc = XDocument.Load(_FilePath);
            // Names are built in the v8 namespace; an element with the same local name in another
            // namespace is not matched.
            List<XElement> dataList = xdoc.Descendants(Const1C.v8 + Const1C.tagCatalogObjectNom).ToList();

            // An empty result is only logged. The analysis goes on, leaving every spare list
            // empty.
            if (dataList.Count == 0)
                Logger<Log1C>.LogMessage("Object not found for loading! You must modify the xml_file structure.");

            // The match is an exact string comparison, so a value such as "True" falls into
            // neither list. An element without IsFolder throws here and aborts the whole analysis.
            SparesFolderAll = dataList.Where(x => (x.Element(Const1C.v8 + Const1C.tagIsFolder).Value == "true")).ToList();
            SparesOnly = dataList.Where(x => (x.Element(Const1C.v8 + Const1C.tagIsFolder).Value == "false")).ToList();

            UnitList = xdoc.Descendants(Const1C.v8 + Const1C.tagUnitCatalogObject).ToList();

            // The target lists are created fresh on each call, so running the analysis again
            // discards the previous classification.
            SparesOnlyToAdd = new List<XElement>();
            SparesOnlyToChange = new List<XElement>();
            SparesOnlyToDelete = new List<XElement>();

            FileList = xdoc.Descendants(Const1C.v8 + Const1C.tagFileCatalogObject).ToList();
            // The same exact "true"/"false" match applies to the DeletionMark of files.
            FileListToAdd = FileList.Where(x => (x.Element(Const1C.v8 + Const1C.tagDel).Value == "false")).ToList();
            FileListToDel = FileList.Where(x => (x.Element(Const1C.v8 + Const1C.tagDel).Value == "true")).ToList();

            TomList = xdoc.Descendants(Const1C.v8 + Const1C.tagTomCatalogObject).ToList();

            SparesFolder = SparesFolderAll.Where(x => (x.Element(Const1C.v8 + Const1C.tagDel).Value == "false")).ToList();
            SparesFolderToDel = SparesFolderAll.Where(x => (x.Element(Const1C.v8 + Const1C.tagDel).Value == "true")).ToList();

            // Runs last, because it fills the target lists created above and needs the
            // manufacturer catalogs.
            FillCollection(SparesOnly);
        }
        /// <summary>
        /// Classifies each spare element. An unknown Ref without the deletion mark goes to add. A
        /// known spare goes to delete when NeedDel says so, or to change when CompareSpareAndXML
        /// reports a difference. Otherwise it is left out of all three lists.
        /// </summary>
        public void FillCollection(List<XElement> SparesOnly)//Заполнение коллекции
        {
            foreach (XElement item in SparesOnly)
            {
                try
                {
                    string refItem = item.Element(Const1C.v8 + Const1C.tagRef).Value;
                    PMS_SpareLib Spare = PMS_SpareLib.GetSpareByRef1C(refItem);

                    // An unknown Ref that carries the deletion mark is ignored, since there is
                    // nothing to delete.
                    if (Spare == null)
                    {
                        string notDel = item.Element(Const1C.v8 + Const1C.tagDel).Value;
                        if (notDel == "false")
                            SparesOnlyToAdd.Add(item);
                    }
                    else
                    {
                        // NeedDel is checked first, so a spare that both differs and must be
                        // deleted is only deleted.
                        if (Exchange1CDetailedFunc.NeedDel(Spare, item))//Проверяем нужно ли удалить заимствование
                        {
                            SparesOnlyToDelete.Add(item);
                        }
                        else if (Exchange1CDetailedFunc.CompareSpareAndXML(Spare, item, ManufacturerCatalogsList))//Проверяем нужно ли корректировать заимствование
                        {
                            SparesOnlyToChange.Add(item);
                        }
                    }
                }
                catch (Exception xmlE)
                {
                    // The nested try exists because reading Ref can itself throw when the element
                    // is malformed. The exception is still logged afterwards.
                    try
                    {
                        Logger<Log1C>.LogMessage("Ref: " + item.Element(Const1C.v8 + Const1C.tagRef).Value);
                    }
                    catch { }
                    Logger<Log1C>.LogExeption(xmlE, "Incorrect element structure!");
                }
            }
        }
        /// <summary>
        /// Returns null when the analysis failed or when building the text throws. Otherwise it
        /// returns one line per count, for example three lines for spares plus a file line when
        /// files are not ignored.
        /// </summary>
        public string ShowData1C()
        {
            try
            {
                if (Error == ErrorTypeOnAnalyzeXmlFile.None)
                {
                    StringBuilder st = new StringBuilder();

                    st.AppendLine(PMSModule.Properties.Resources.txtSparesAdded + " " + SparesOnlyToAdd.Count);
                    st.AppendLine(PMSModule.Properties.Resources.txtSparesEdited + " " + SparesOnlyToChange.Count);
                    st.AppendLine(PMSModule.Properties.Resources.txtSparesDeleted + " " + SparesOnlyToDelete.Count);
                    if (!_IsIgnoreFiles)
                    {
                        // Counts every file element, including deletion-marked ones.
                        st.AppendLine(PMSModule.Properties.Resources.txtFileAnalysis + " " + FileList.Count);
                    }

                    return st.ToString();
                }

                return null;
            }
            catch (Exception xmlE)
            {
                Logger<Log1C>.LogExeption(xmlE, "Error in show data!");
                return null;
            }
        }
        /// <summary>
        /// The flag passed here replaces the one given to the constructor, so the preview from
        /// ShowData1C and the actual run can differ in file handling.
        /// </summary>
        public bool Exchange1C(bool IsIgnoreFiles)
        {
            _IsIgnoreFiles = IsIgnoreFiles;
            try
            {
                // Stage errors are already handled inside LoadChangesFromXmlFile. This catch
                // covers anything that escapes it, such as an error in DelFolders' caller path.
                return LoadChangesFromXmlFile();
            }
            catch (Exception ex)
            {
                Logger<Log1C>.LogExeption(ex, "Error in loading data!");
                Exchange1CError = ErrorTypeOnExchange1CExecute.FailedExecution;
                return false;
            }
        }
        /// <summary>
        /// The order is required. goTree needs idCatalogue, AddSpare finds each new spare's section
        /// by its Parent Ref, so folders must exist first, and AddChangeAllFiles looks up owners
        /// among spares that may have been added in this run. The first failing stage stops the
        /// run; per-element failures are only logged, so true can still come back with some
        /// elements skipped.
        /// </summary>
        public bool LoadChangesFromXmlFile()//Загрузка по XML данных
        {
            try
            {
                // The returned id becomes IdMaterialCatalogue of every section that goTree
                // creates.
                idCatalogue = PMS_MaterialCatalogue.CreateMaterialCatalogueWhithName(Const1C.nameCatalogue);
            }
            catch (Exception e)
            {
                Logger<Log1C>.LogExeption(e, "Error creating material Catalogue!");
                Exchange1CError = ErrorTypeOnExchange1CExecute.FailedCreateMaterialCatalogue;
                return false;
            }
            try
            {
                // Starts the recursion from folders whose Parent equals Const1C.notRef. A folder
                // whose parent chain never reaches that value is not visited.
                goTree(Const1C.notRef);
            }
            catch (Exception e)
            {
                Logger<Log1C>.LogExeption(e, "Error creating folder Hierarchy!");
                Exchange1CError = ErrorTypeOnExchange1CExecute.FailedCreateSection;
                return false;
            }
            try
            {
                // Runs after the folder tree exists and before spares are written, receiving both
                // the add and change lists.
                Exchange1CDetailedFunc.NeedCreateAdditionalSection(SparesOnlyToAdd, SparesOnlyToChange, idCatalogue);
            }
            catch (Exception e)
            {
                Logger<Log1C>.LogExeption(e, "Error creating additional section!");
                Exchange1CError = ErrorTypeOnExchange1CExecute.FailedCreateSection;
                return false;
            }
            try
            {
                AddSpare();
            }
            catch (Exception e)
            {
                Logger<Log1C>.LogExeption(e, "Error adding Spare!");
                Exchange1CError = ErrorTypeOnExchange1CExecute.FailedAddSpare;
                return false;
            }
            try
            {
                ChangeSpare();
            }
            catch (Exception e)
            {
                Logger<Log1C>.LogExeption(e, "Error change Spare!");
                Exchange1CError = ErrorTypeOnExchange1CExecute.FailedChangeSpare;
                return false;
            }
            try
            {
                DeleteSpare();
            }
            catch (Exception e)
            {
                Logger<Log1C>.LogExeption(e, "Error deleting Spare!");
                Exchange1CError = ErrorTypeOnExchange1CExecute.FailedDeleteSpare;
                return false;
            }

            // When files are ignored, both file stages are skipped entirely.
            if (!_IsIgnoreFiles)
            {
                try
                {
                    AddChangeAllFiles();
                }
                catch (Exception e)
                {
                    Logger<Log1C>.LogExeption(e, "Error add or change File!");
                    Exchange1CError = ErrorTypeOnExchange1CExecute.FailedFile;
                    return false;
                }
                try
                {
                    DelAllFiles();
                }
                catch (Exception e)
                {
                    Logger<Log1C>.LogExeption(e, "Error deleting File!");
                    Exchange1CError = ErrorTypeOnExchange1CExecute.FailedFile;
                    return false;
                }
            }

            try
            {
                // Any failure here is swallowed, so it cannot turn a completed spare and file
                // exchange into a false result. It runs after the spare stages.
                DelFolders();
            }
            catch
            { }

            return true;
        }
        /// <summary>
        /// For each folder whose Parent equals refParent, this finds the section by Ref1C or
        /// creates one under idParent, then recurses with that section's Ref1C and Id. Every call
        /// scans the whole SparesFolder list, so the number of scans equals the number of folders
        /// reached plus one.
        /// </summary>
        public void goTree(string refParent, int? idParent = null)
        {
            foreach (XElement element in SparesFolder)
            {
                if (element.Element(Const1C.v8 + Const1C.tagParent).Value == refParent)
                {
                    string refItem = element.Element(Const1C.v8 + Const1C.tagRef).Value;
                    //Делаем выборку группы заимствований
                    PMS_MaterialCatalogueSection dRow = PMS_MaterialCatalogueSection.GetMaterialCatalogueSectionByRef1C(refItem);
                    bool changeFolder = false;
                    if (dRow == null)//Если нет создаем группу заимствований
                    {
                        dRow = new PMS_MaterialCatalogueSection();

                        //"id" - sets automatically
                        dRow.Name = element.Element(Const1C.v8 + Const1C.tagDescription).Value;
                        dRow.Ref1C = element.Element(Const1C.v8 + Const1C.tagRef).Value;
                        // Throws InvalidOperationException if idCatalogue was never set.
                        dRow.IdMaterialCatalogue = idCatalogue.Value;
                        if (idParent == null)
                            dRow.IdParent = null;
                        else
                            dRow.IdParent = (int)idParent;

                        dRow.AddComplex();
                    }
                    else
                    {
                        // A separately loaded instance is compared and saved only when the parent
                        // or name differs, so unchanged folders cause no write.
                        PMS_MaterialCatalogueSection dRow2 = new PMS_MaterialCatalogueSection(dRow.Id);
                        // Comparison of the two int? values treats null and null as equal, so a
                        // top-level folder with no parent is not re-saved.
                        if (dRow2.IdParent != idParent)
                        {
                            dRow2.IdParent = idParent;
                            changeFolder = true;
                        }
                        if (dRow2.Name != element.Element(Const1C.v8 + Const1C.tagDescription).Value)
                        {
                            dRow2.Name = element.Element(Const1C.v8 + Const1C.tagDescription).Value;
                            changeFolder = true;
                        }
                        if (changeFolder)
                            dRow2.Save();
                    }

                    // Recursion uses dRow, either found or newly added, to pass its Ref1C and Id
                    // as the parent of the next level.
                    goTree(dRow.Ref1C, dRow.Id);
                }
            }
        }

        /// <summary>
        /// The first pass collects the Ref of every deletion-marked folder. The second pass calls
        /// DelChilldrenFolder with that list for each one that has an existing section. Elements
        /// without Ref, and failures, are skipped silently.
        /// </summary>
        public void DelFolders()
        {
            List<string> listAvailable = new List<string>();
            foreach (XElement element in SparesFolderToDel)
            {
                //Делаем выборку группы заимствований по признаку на удаление
                //2 условия - признак del = true и отсутсвия ref in ref parent
                try
                {
                    string refItem = element.Element(Const1C.v8 + Const1C.tagRef).Value;
                    listAvailable.Add(refItem);
                }
                catch { }
            }

            foreach (XElement element in SparesFolderToDel)
            {
                try
                {
                    string refItem = element.Element(Const1C.v8 + Const1C.tagRef).Value;
                    //Делаем выборку группы заимствований
                    PMS_MaterialCatalogueSection dRow = PMS_MaterialCatalogueSection.GetMaterialCatalogueSectionByRef1C(refItem);
                    if (dRow != null)
                    {
                        Exchange1CDetailedFunc.DelChilldrenFolder(dRow, listAvailable);//Удаляем существующие связи
                    }
                }
                catch { }
            }
        }
        #region Module Spare
        /// <summary>
        /// Builds a new spare under the section found by the element's Parent Ref and saves them in
        /// batches of 200. For 450 spares, saves happen at 200 and 400, and the final call writes
        /// the remaining 50.
        /// </summary>
        public void AddSpare()//Добавление деталей
        {
            int caunter = 0;
            ObservableCollection<PMS_SpareLib> coll = new ObservableCollection<PMS_SpareLib>();
            foreach (XElement element in SparesOnlyToAdd)
            {
                try
                {
                    string refItem = element.Element(Const1C.v8 + Const1C.tagParent).Value;
                    //Делаем выборку группы заимствований
                    PMS_MaterialCatalogueSection dRow = PMS_MaterialCatalogueSection.GetMaterialCatalogueSectionByRef1C(refItem);
                    // A spare whose parent section is missing is logged and skipped, not added.
                    if (dRow != null)
                    {
                        var spareOwner = RefSpareManager.CreateSpareLibForMCatalogueSection(dRow);
                        spareOwner = Exchange1CDetailedFunc.SetPMS_SpareLib(spareOwner, element, UnitList, ManufacturerCatalogsList);
                        coll.Add(spareOwner);

                        //Сохраняем по сотням
                        caunter++;
                        if (caunter == 200)
                        {
                            try
                            {
                                // A failed batch is logged and the collection is replaced anyway,
                                // so those spares are not retried.
                                PMS_SpareLib.AddByExchange1C(coll);
                            }
                            catch (Exception xmlE)
                            {
                                Logger<Log1C>.LogExeption(xmlE, "Error adding Spare!");
                            }
                            caunter = 0;
                            coll = new ObservableCollection<PMS_SpareLib>();
                        }
                    }
                    else
                        try
                        {
                            Logger<Log1C>.LogMessage("Ref: " + element.Element(Const1C.v8 + Const1C.tagRef).Value + " is not added, because the Parent is not found");
                        }
                        catch { }
                }
                catch (Exception xmlE)
                {
                    try
                    {
                        Logger<Log1C>.LogMessage("Ref: " + element.Element(Const1C.v8 + Const1C.tagRef).Value);
                    }
                    catch { }
                    Logger<Log1C>.LogExeption(xmlE, "Incorrect element!");
                }
            }

            // The final flush is outside any try, so an error here propagates and the run reports
            // FailedAddSpare.
            PMS_SpareLib.AddByExchange1C(coll);
        }
        /// <summary>
        /// Uses the same batch-of-200 pattern as AddSpare. Each spare is looked up again by Ref,
        /// reloaded, updated from the element, and saved with SavingByExchange1C.
        /// </summary>
        public void ChangeSpare()//Изменение деталей
        {
            int caunter = 0;
            ObservableCollection<PMS_SpareLib> col = new ObservableCollection<PMS_SpareLib>();
            foreach (XElement element in SparesOnlyToChange)
            {
                try
                {
                    string refItem = element.Element(Const1C.v8 + Const1C.tagRef).Value;
                    PMS_SpareLib spareLibOwner = PMS_SpareLib.GetSpareByRef1C(refItem);

                    // A spare that can no longer be found by Ref is logged and skipped.
                    if (spareLibOwner != null)//Если элемент нашелся, то изменяем, если нет - пропускаем
                    {
                        PMS_SpareLib sRow = RefSpareManager.ReloadSpareLib(spareLibOwner);
                        sRow = Exchange1CDetailedFunc.ChangePMS_SpareLib(sRow, element, ManufacturerCatalogsList);
                        col.Add(sRow);

                        //Сохраняем по сотням
                        caunter++;
                        if (caunter == 200)
                        {
                            try
                            {
                                PMS_SpareLib.SavingByExchange1C(col);
                            }
                            catch (Exception xmlE)
                            {
                                // A failed batch is logged and dropped; the loop continues with a
                                // new collection.
                                Logger<Log1C>.LogExeption(xmlE, "Error change Spare!");
                            }
                            caunter = 0;
                            col = new ObservableCollection<PMS_SpareLib>();
                        }
                    }
                    else
                        try
                        {
                            Logger<Log1C>.LogMessage("Ref: " + element.Element(Const1C.v8 + Const1C.tagRef).Value + " is not edited, because the Element is not found");
                        }
                        catch { }
                }
                catch (Exception xmlE)
                {
                    try
                    {
                        Logger<Log1C>.LogMessage("Ref: " + element.Element(Const1C.v8 + Const1C.tagRef).Value);
                    }
                    catch { }
                    Logger<Log1C>.LogExeption(xmlE, "Incorrect element!");
                }
            }

            // As in AddSpare, an error in this last save escapes and the run reports
            // FailedChangeSpare.
            PMS_SpareLib.SavingByExchange1C(col);
        }
        /// <summary>
        /// Deletes spares one at a time with no batching. A Ref with no matching spare is passed
        /// over without a log entry.
        /// </summary>
        public void DeleteSpare()//Удаление деталей
        {
            foreach (XElement element in SparesOnlyToDelete)
            {
                try
                {
                    string refItem = element.Element(Const1C.v8 + Const1C.tagRef).Value;
                    PMS_SpareLib dRow = PMS_SpareLib.GetSpareByRef1C(refItem);
                    if (dRow != null)
                    {
                        RefSpareManager.DeleteSpareFromLib(dRow, true, true);
                        try
                        {
                            Logger<Log1C>.LogMessage("Spare deleted successfully: " + element.Element(Const1C.v8 + Const1C.tagRef).Value);
                        }
                        catch { }
                    }
                }
                catch(Exception ex)
                {
                    try
                    {
                        Logger<Log1C>.LogMessage("Ref: " + element.Element(Const1C.v8 + Const1C.tagRef).Value);
                    }
                    catch { }
                    Logger<Log1C>.LogExeption(ex, "Error deleting Spare element!");
                }
            }
        }
        #endregion
        #region Module File
        /// <summary>
        /// A file is handled only when its owner spare exists and IsActive is true. A known file
        /// Ref leads to ChangeFile, an unknown one to AddFile. Failures are logged per file.
        /// </summary>
        public void AddChangeAllFiles()//Добавление и обновление файлов
        {
            foreach (XElement element in FileListToAdd)
            {
                try
                {
                    string fileOwnerRef= element.Element(Const1C.v8 + Const1C.tagFileOwner).Value;
                    PMS_SpareLib fileOwner = PMS_SpareLib.GetSpareByRef1C(fileOwnerRef);
                    string fileRef1C = element.Element(Const1C.v8 + Const1C.tagFileRef).Value;
                    PMS_FileLibInfo fileLibInfo = PMS_FileLibInfo.GetFileByRef1C(fileRef1C);
                    // Files whose owner is missing or inactive are skipped without a log entry.
                    if (fileOwner != null && fileOwner.IsActive)
                    {
                        if (fileLibInfo == null)
                        {
                            AddFile(element, fileOwner);
                        }
                        else
                        {
                            ChangeFile(element, fileOwner, fileLibInfo);
                        }
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        Logger<Log1C>.LogMessage("Ref File: " + element.Element(Const1C.v8 + Const1C.tagFileRef).Value);
                    }
                    catch { }
                    Logger<Log1C>.LogExeption(ex, "Error add or change File!");
                }
            }
        }

        #region Add/change separately
        /// <summary>
        /// Creates a reference file attached to the owner, fills its content and description
        /// through UploadFile, and stores the Ref. Later runs then find the file by GetFileByRef1C
        /// and route it to ChangeFile.
        /// </summary>
        public void AddFile(XElement fileElement, PMS_SpareLib fileOwner)
        {
            var newFile = RefFileManager.CreateRefFile(fileOwner);

            var file = newFile.File;
            // UploadFile returns the same object it was given, so the reassignment still refers to
            // newFile.File.
            file = UploadFile(fileElement, file);
            file.Ref1C = fileElement.Element(Const1C.v8 + Const1C.tagFileRef).Value;

            RefFileManager.AddNewRefFile(newFile);

            try
            {
                Logger<Log1C>.LogMessage("File added successfully: " + fileElement.Element(Const1C.v8 + Const1C.tagFileRef).Value);
            }
            catch { }
        }
        /// <summary>
        /// Reloads the stored file, uploads the content again, and saves it. A link to the owner
        /// named in the XML is added only when IsAlreadyOwnerHasFile reports that it does not exist
        /// yet.
        /// </summary>
        public void ChangeFile(XElement fileElement, PMS_SpareLib fileOwner, PMS_FileLibInfo fileLibInfo)
        {
            var fileLibInfoReloaded = RefFileManager.ReloadfFile(fileLibInfo);
            fileLibInfoReloaded = UploadFile(fileElement, fileLibInfoReloaded);
            bool result;
            RefFileManager.SaveFile(fileLibInfoReloaded, out result);

            if (!PMS_RefFileManager.IsAlreadyOwnerHasFile(fileOwner, fileLibInfoReloaded))
            {
                RefFileManager.AddFileFromLib(fileLibInfoReloaded, fileOwner, true);
            }

            try
            {
                Logger<Log1C>.LogMessage("File changed successfully: " + fileElement.Element(Const1C.v8 + Const1C.tagFileRef).Value);
            }
            catch { }
        }
        #endregion
        /// <summary>
        /// Finds the volume element whose Ref matches the file's volume Ref and joins its path to
        /// the file's subpath with no separator. For example, "D:\Vol" plus "\a\b.pdf" gives
        /// "D:\Vol\a\b.pdf", so the separator must come from the XML values. An unmatched volume
        /// throws here, and the caller logs it for that file.
        /// </summary>
        public PMS_FileLibInfo UploadFile(XElement fileElement, PMS_FileLibInfo fileLibInfo)//Загрузка вложения в КД
        {
            string tomRef = fileElement.Element(Const1C.v8 + Const1C.tagFileTom).Value;
            XElement tom = TomList.Where(x => x.Element(Const1C.v8 + Const1C.tagRef).Value == tomRef).FirstOrDefault();
            string pathTomWindows = tom.Element(Const1C.v8 + Const1C.tagTomPath).Value;
            string fileSubdirectory = fileElement.Element(Const1C.v8 + Const1C.tagFilePath).Value;
            string fullPath = (pathTomWindows + fileSubdirectory).Trim();

            FileManager.UploadFile(fullPath, fileLibInfo, true);

            string descriptionFromXMl = fileElement.Element(Const1C.v8 + Const1C.tagFileDescription).Value;
            // A blank description in the XML keeps the existing description.
            if (!string.IsNullOrWhiteSpace(descriptionFromXMl))
                fileLibInfo.Description = descriptionFromXMl;

            return fileLibInfo;
        }
        /// <summary>
        /// Deletes every file whose Ref is known. The owner relation is removed first, and only
        /// when the owner spare is found; unknown file Refs are skipped.
        /// </summary>
        public void DelAllFiles()//Удаление файлов
        {
            foreach (XElement element in FileListToDel)
            {
                try
                {
                    string fileOwnerRef = element.Element(Const1C.v8 + Const1C.tagFileOwner).Value;
                    PMS_SpareLib fileOwner = PMS_SpareLib.GetSpareByRef1C(fileOwnerRef);
                    string refFileRef = element.Element(Const1C.v8 + Const1C.tagFileRef).Value;
                    PMS_FileLibInfo fileLibInfo = PMS_FileLibInfo.GetFileByRef1C(refFileRef);
                    if (fileLibInfo != null)
                    {
                        if (fileOwner != null)
                        {
                            PMS_SpareLib_File.DeleteRelations(fileOwner, fileLibInfo);
                        }
                        RefFileManager.DeleteFileFromLib(fileLibInfo, true);
                        try
                        {
                            Logger<Log1C>.LogMessage("File deleted successfully: " + element.Element(Const1C.v8 + Const1C.tagFileRef).Value);
                        }
                        catch { }
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        Logger<Log1C>.LogMessage("Ref File: " + element.Element(Const1C.v8 + Const1C.tagFileRef).Value);
                    }
                    catch { }
                    Logger<Log1C>.LogExeption(ex, "Error deleting File!");
                }
            }
        }
        #endregion
        //=======================
    }
    /// <summary>
    /// Element names are combined with v8 to form the XNames used in every lookup. Several
    /// constants share a value, such as tagRef, tagUnitRef, tagFileRef and tagTomRef, so each of
    /// them reads the same child element.
    /// </summary>
    public static class Const1C
    {
        public const string nameCatalogue = "1C";
        public const string name_section_other = "1C-section";
        /// <summary>
        /// The Parent value from which goTree starts building the folder tree.
        /// </summary>
        public const string notRef = "00000000-0000-0000-0000-000000000000";

        public const string tagCatalogObjectNom = "CatalogObject.Номенклатура";
        public const string tagNameFull = "НаименованиеПолное";
        public const string tagDescription = "Description";
        public const string tagArtikul = "Артикул";
        public const string tagManufacturerCatalog = "ManufacturerCatalog";
        public const string tagOpisanie = "Описание";
        public const string tagIsFolder = "IsFolder";
        public const string tagParent = "Parent";
        public const string tagRef = "Ref";
        public const string tagDel = "DeletionMark";

        public const string tagUnitCatalogObject = "CatalogObject.УпаковкиЕдиницыИзмерения";
        public const string tagUnitRef = "Ref";
        public const string tagUnitDescription = "Description";
        public const string tagUnit = "ЕдиницаИзмерения";

        public const string tagFileCatalogObject = "CatalogObject.НоменклатураПрисоединенныеФайлы";
        public const string tagFileRef = "Ref";
        public const string tagFileOwner = "ВладелецФайла";
        public const string tagFilePath = "ПутьКФайлу";
        public const string tagFileDescription = "Description";
        public const string tagFileTom = "Том";
        public const string tagFileDel = "DeletionMark";

        public const string tagTomCatalogObject = "CatalogObject.ТомаХраненияФайлов";
        public const string tagTomRef = "Ref";
        public const string tagTomPath = "ПолныйПутьWindows";

        /// <summary>
        /// Appending a tag string to this XNamespace gives the qualified name. Without the
        /// namespace, Descendants would find nothing and Element would return null.
        /// </summary>
        public static XNamespace v8 = "http://v8.1c.ru/8.1/data/enterprise/current-config"; //Пространство по умолчанию
    }
}
