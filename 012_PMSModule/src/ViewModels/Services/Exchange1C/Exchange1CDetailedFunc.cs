/*
 * Maps spare-part records from a 1C XML export onto PMS_SpareLib entries and the material
 * catalogue tree, using static methods that share no state. NeedDel and CompareSpareAndXML
 * classify an XML element against an existing spare. ChangePMS_SpareLib then applies the same
 * field rules that CompareSpareAndXML checks, while SetPMS_SpareLib fills a spare from scratch.
 * Both rely on SetUnit and GetManufacturerCatalogXML for unit and manufacturer lookups.
 * NeedCreateAdditionalSection makes sure the top-level catalogue section exists before subsections
 * are built under it, and DelChilldrenFolder prunes sections bottom-up. Every XML field is read
 * under the Const1C.v8 namespace.
 */
using BaseLib;
using DBServices;
using DBServices.PMS;
using PMSModule.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace PMSModule.ViewModels.Services.Exchange1C
{
    /// <summary>
    /// Подробности работы с 1С
    /// Вторая составляющая обменом с 1С - работа с обособленным материалом
    /// </summary>
    class Exchange1CDetailedFunc
    {        
        /// <summary>
        /// Returns true only when the DeletionMark text is exactly "true" (case-sensitive) and the
        /// spare is still active, so an inactive spare always yields false. The DeletionMark
        /// element must exist, otherwise Value throws NullReferenceException.
        /// </summary>
        public static bool NeedDel(PMS_SpareLib SparePMS, XElement SpareXML)
        {
            if (SpareXML.Element(Const1C.v8 + "DeletionMark").Value == "true" && SparePMS.IsActive)
                return true;
            return false;
        }

        //Нужно ли вносить изменения?
        public static bool CompareSpareAndXML(PMS_SpareLib SparePMS, XElement SpareXML, ObservableCollection<PMS_SpareManufacturerCatalog> ManufacturerCatalogsList)
        {
            //Сравниваем данные в БД с данными из XML
            //Если что-то отличается => что-то изменилось, нужно вносить изменения

            string name = SpareXML.Element(Const1C.v8 + "НаименованиеПолное").Value;
            // A blank XML value never counts as a change, so an empty name in 1C cannot trigger an
            // update; ChangePMS_SpareLib skips blank values the same way. The three elements read
            // here must be present, or Value throws.
            if (SparePMS.Name != name)
                if (!string.IsNullOrWhiteSpace(name))
                    return true;

            string parameters = SpareXML.Element(Const1C.v8 + "Description").Value;
            if (SparePMS.Parameters != parameters)
                if (!string.IsNullOrWhiteSpace(parameters))
                    return true;

            string catalogueNumber = SpareXML.Element(Const1C.v8 + "Артикул").Value;
            if (SparePMS.CatalogueNumber != catalogueNumber)
                if (!string.IsNullOrWhiteSpace(catalogueNumber))
                    return true;

            // When the spare has no manufacturer, only a non-blank XML name that matches an entry
            // in ManufacturerCatalogsList counts as a change. When it has one, any name difference
            // counts, including a blank or unknown name, and for those ChangePMS_SpareLib would
            // set the id to null.
            if (SpareXML.Element(Const1C.v8 + "ManufacturerCatalog") != null)
            {
                string manufacturermanufacturer = SpareXML.Element(Const1C.v8 + "ManufacturerCatalog").Value;
                if (SparePMS.ManufacturerCatalog == null)
                {
                    if (!string.IsNullOrWhiteSpace(manufacturermanufacturer))
                        if (GetManufacturerCatalogXML(manufacturermanufacturer, ManufacturerCatalogsList) != null)
                            return true;
                }
                else
                {
                    if (SparePMS.ManufacturerCatalog.Name != manufacturermanufacturer)
                        return true;
                }
            }

            // A missing "Описание" element is skipped, as in the other methods.
            if (SpareXML.Element(Const1C.v8 + "Описание") != null)
            {
                if (SparePMS.AdditionalInfo != SpareXML.Element(Const1C.v8 + "Описание").Value)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Создать или проверить на наличие раздел обособленного материала, в котором будем создавать другие разделы
        /// </summary>
        public static void NeedCreateAdditionalSection(List<XElement> SparesOnlyToAdd, List<XElement> SparesOnlyToChange, int? idCatalogue)
        {
            //Если секция верхнего уровня есть в списке на добавлнение
            foreach (XElement spareXML in SparesOnlyToAdd)
            {
                // The method returns right after the first element whose Parent equals this fixed
                // reference. SparesOnlyToChange is therefore scanned only when no element in
                // SparesOnlyToAdd matches.
                if (spareXML.Element(Const1C.v8 + "Parent").Value == "00000000-0000-0000-0000-000000000000")
                {
                    //Проверка на уже созданную 1C-секцию, в которой будем создавть подразделы (1C-секции)
                    PMS_MaterialCatalogueSection sectionOne = PMS_MaterialCatalogueSection.GetMaterialCatalogueSectionByRef1C("00000000-0000-0000-0000-000000000000");
                    // The lookup by Ref1C means repeated calls create this section at most once.
                    if (sectionOne == null)
                    {
                        // The new section takes as its Ref1C the same fixed string that elements
                        // carry as Parent, so later lookups by that reference find it. With
                        // IdParent null it has no parent section.
                        sectionOne = new PMS_MaterialCatalogueSection();
                        sectionOne.Name = "1C-section";
                        sectionOne.Ref1C = "00000000-0000-0000-0000-000000000000";
                        // idCatalogue must have a value whenever a section is created, otherwise
                        // Value throws InvalidOperationException.
                        sectionOne.IdMaterialCatalogue = idCatalogue.Value;
                        sectionOne.IdParent = null;

                        sectionOne.AddComplex();
                    }
                    return;
                }
            }

            //Если секция верхнего уровня есть в списке на изменние
            foreach (XElement spareXML in SparesOnlyToChange)
            {
                // This is the same check as the loop above, reached only when no element to add
                // matched.
                if (spareXML.Element(Const1C.v8 + "Parent").Value == "00000000-0000-0000-0000-000000000000")
                {
                    //Проверка на уже созданную 1C-секцию, в которой будем создавть подразделы (1C-секции)
                    PMS_MaterialCatalogueSection sectionOne = PMS_MaterialCatalogueSection.GetMaterialCatalogueSectionByRef1C("00000000-0000-0000-0000-000000000000");
                    if (sectionOne == null)
                    {
                        sectionOne = new PMS_MaterialCatalogueSection();
                        sectionOne.Name = "1C-section";
                        sectionOne.Ref1C = "00000000-0000-0000-0000-000000000000";
                        sectionOne.IdMaterialCatalogue = idCatalogue.Value;
                        sectionOne.IdParent = null;

                        sectionOne.AddComplex();
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Удаление всех ненужных папок, которые есть в БД, но отсутствуют в 1С
        /// </summary>
        public static bool DelChilldrenFolder(PMS_MaterialCatalogueSection Section, List<string> refList)
        {
            // Returns true only when this section itself was deleted. A recursive parent call uses
            // that result to decide whether it may delete itself too.
            bool resultDel = false;

            PMS_MaterialCatalogueSection pmsSection = new PMS_MaterialCatalogueSection(Section.Id);
            pmsSection.LoadSubSection();

            //Если на рассматриваемой папке нет подпапок (конец поиска)
            if (pmsSection.SectionChildren == null || pmsSection.SectionChildren.Count() == 0)
            {
                //и нет запчастей, которые расположены в текущей папке
                if (!pmsSection.HasSpares())
                {
                    //все удаляем
                    try
                    {
                        // Any exception from the delete is swallowed and reported as false, which
                        // also keeps every ancestor of this section from being deleted.
                        pmsSection.DeleteAndCreateRemoveCommandsForAllShips();
                        resultDel = true;
                    }
                    catch
                    {
                        resultDel = false;
                    }
                }
                else
                {
                    //Не можем удалить, потому что папка не пустая
                    resultDel = false;
                }
            }
            else
            {
                //Папка не пустая, ищем ее подпапки:
                //Процессы на удаление
                bool needDelThis = true;

                //Процессы на удаление дочерних
                bool readyDelChild = true;

                // Each child whose Ref1C is in refList is processed recursively, even after a
                // sibling has blocked this section, so deletable branches are still removed.
                // Example: child B is in refList and has no subsections or spares, child C is not
                // listed. B is deleted, C is left, and this section stays and returns false.
                foreach (PMS_MaterialCatalogueSection child in pmsSection.SectionChildren)
                {
                    // Find returns null both when nothing matches and when the match is itself
                    // null, so a child with a null Ref1C always counts as not listed.
                    string value = refList.Find(item => item == child.Ref1C);

                    //если хотя бы одной дочерней папки нет в списке, то родительскую не удаляем
                    if (value == null)
                    {
                        needDelThis = false;
                    }
                    else
                    {
                        //если любую из дочерних папок нельзя удалить, то и эту не удаляем вверх по иерархии
                        if (!DelChilldrenFolder(child, refList))
                            readyDelChild = false;
                    }
                }

                // Only the children are checked against refList, not this section itself, so the
                // caller decides whether the section passed in may be removed.
                if (needDelThis && readyDelChild)
                {
                    if (!pmsSection.HasSpares())
                    {
                        try
                        {
                            pmsSection.DeleteAndCreateRemoveCommandsForAllShips();
                            resultDel = true;
                        }
                        catch
                        {
                            resultDel = false;
                        }
                    }
                    else
                    {
                        resultDel = false;
                    }
                }
                else
                {
                    resultDel = false;
                }
            }
            return resultDel;
        }

        /// <summary>
        /// Установка параметра DBServices.Spare на основе информации из XML 1C
        /// </summary>
        public static PMS_SpareLib SetPMS_SpareLib(PMS_SpareLib CurrentSpareLib, XElement SpareXML, List<XElement> UnitList, ObservableCollection<PMS_SpareManufacturerCatalog> ManufacturerCatalogsList)
        {
            // Mutates and returns the same instance that was passed in. Ref, НаименованиеПолное,
            // Description and Артикул must exist in the element, or Value throws.
            CurrentSpareLib.Ref1C = SpareXML.Element(Const1C.v8 + "Ref").Value;

            CurrentSpareLib.Name = SpareXML.Element(Const1C.v8 + "НаименованиеПолное").Value;
            // Blank values become "-", so these three text fields are never left empty. Because
            // CompareSpareAndXML ignores blank XML values, such a spare is not flagged as changed
            // while 1C keeps the field blank.
            if (string.IsNullOrWhiteSpace(CurrentSpareLib.Name)) CurrentSpareLib.Name = "-";

            CurrentSpareLib.Parameters = SpareXML.Element(Const1C.v8 + "Description").Value;
            if (string.IsNullOrWhiteSpace(CurrentSpareLib.Parameters)) CurrentSpareLib.Parameters = "-";

            CurrentSpareLib.CatalogueNumber = SpareXML.Element(Const1C.v8 + "Артикул").Value;
            if (string.IsNullOrWhiteSpace(CurrentSpareLib.CatalogueNumber)) CurrentSpareLib.CatalogueNumber = "-";

            if (SpareXML.Element(Const1C.v8 + "Описание") != null)
            {
                CurrentSpareLib.AdditionalInfo = SpareXML.Element(Const1C.v8 + "Описание").Value;
            }

            if (SpareXML.Element(Const1C.v8 + "ManufacturerCatalog") != null)
            {
                string manufacturerCatalogXML = SpareXML.Element(Const1C.v8 + "ManufacturerCatalog").Value;
                if (manufacturerCatalogXML != null)
                {
                    // An unknown manufacturer name yields null, which replaces any previous
                    // IdManufacturerCatalog.
                    CurrentSpareLib.IdManufacturerCatalog = GetManufacturerCatalogXML(manufacturerCatalogXML, ManufacturerCatalogsList);
                }
            }

            //Устанавливаем ЕИ
            if (SpareXML.Element(Const1C.v8 + "ЕдиницаИзмерения") != null)
            {
                string unitRef = SpareXML.Element(Const1C.v8 + "ЕдиницаИзмерения").Value;

                // The unit element holds only a reference. The first UnitList entry with that Ref
                // supplies the Description that SetUnit maps.
                XElement unitXML = UnitList.Where(x => x.Element(Const1C.v8 + "Ref").Value == unitRef).FirstOrDefault();

                if (unitXML != null)
                {
                    string unitDescrirpionXML = unitXML.Element(Const1C.v8 + "Description").Value;
                    if (unitDescrirpionXML != null)
                    {
                        CurrentSpareLib.Unit = SetUnit(unitDescrirpionXML);
                        // Returning here keeps the mapped unit from being overwritten by the pcs
                        // default below. That default is reached when the unit element is missing
                        // or no UnitList entry has that Ref.
                        return CurrentSpareLib;
                    }
                }
            }
            CurrentSpareLib.Unit = UnitValue.pcs; //По умолчанию максимально очевидное значение

            return CurrentSpareLib;
        }

        /// <summary>
        /// Перевод данных из XML, полученных из 1С, в данные Unit
        /// </summary>
        public static UnitValue SetUnit(string unitDescriptionXML)
        {
            //Вычищаем ненужные символы:
            char[] charsToTrim = new char[] { '*', ' ', '\'', '.', ',' };
            // The input and every resource string are trimmed with the same characters, so "*kg. "
            // and "kg" compare equal. Beyond trimming, matching is exact and case-sensitive.
            unitDescriptionXML = unitDescriptionXML.Trim(charsToTrim);


            // Add throws ArgumentException if two resource strings trim to the same text.
            var unitDictionary = new Dictionary<string, UnitValue>();
            unitDictionary.Add(Properties.Resources.unit_pcs.Trim(charsToTrim), UnitValue.pcs);
            unitDictionary.Add(Properties.Resources.unit_units.Trim(charsToTrim), UnitValue.units);
            unitDictionary.Add(Properties.Resources.unit_lts.Trim(charsToTrim), UnitValue.lts);
            unitDictionary.Add(Properties.Resources.unit_kg.Trim(charsToTrim), UnitValue.kg);
            unitDictionary.Add(Properties.Resources.unit_gr.Trim(charsToTrim), UnitValue.gr);
            unitDictionary.Add(Properties.Resources.unit_m.Trim(charsToTrim), UnitValue.m);
            unitDictionary.Add(Properties.Resources.unit_t.Trim(charsToTrim), UnitValue.t);
            unitDictionary.Add(Properties.Resources.unit_m2.Trim(charsToTrim), UnitValue.m2);
            unitDictionary.Add(Properties.Resources.unit_m3.Trim(charsToTrim), UnitValue.m3);
            if (unitDictionary.TryGetValue(unitDescriptionXML, out UnitValue val))
            {
                return val;
            }
            // Any description not found in the dictionary falls back to pcs instead of failing.
            return UnitValue.pcs; ; //По умолчанию максимально очевидное значение
        }

        /// <summary>
        /// Returns the Id of the first catalogue whose Name equals the text exactly
        /// (case-sensitive), or null when none matches or the list is empty.
        /// </summary>
        public static int? GetManufacturerCatalogXML(string manufacturerCatalogXML, ObservableCollection<PMS_SpareManufacturerCatalog> ManufacturerCatalogsList)
        {
            PMS_SpareManufacturerCatalog manufacturerCatalog = ManufacturerCatalogsList.Where(x => x.Name == manufacturerCatalogXML).FirstOrDefault();
            if (manufacturerCatalog != null) return manufacturerCatalog.Id; else return null;
        }

        //Изменение элементов на основе данных из XML
        public static PMS_SpareLib ChangePMS_SpareLib(PMS_SpareLib SparePMS, XElement SpareXML, ObservableCollection<PMS_SpareManufacturerCatalog> ManufacturerCatalogsList)
        {
            // Updates the instance in place and returns it. Only non-blank XML values overwrite
            // name, parameters and catalogue number, while Описание below is copied as given,
            // blank text included.
            string name = SpareXML.Element(Const1C.v8 + "НаименованиеПолное").Value;
            if (SparePMS.Name != name)
                if (!string.IsNullOrWhiteSpace(name)) 
                    SparePMS.Name = name;

            string parameters = SpareXML.Element(Const1C.v8 + "Description").Value;
            if (SparePMS.Parameters != parameters)
                if (!string.IsNullOrWhiteSpace(parameters))
                    SparePMS.Parameters = parameters;

            string catalogueNumber = SpareXML.Element(Const1C.v8 + "Артикул").Value;
            if (SparePMS.CatalogueNumber != catalogueNumber)
                if (!string.IsNullOrWhiteSpace(catalogueNumber))
                    SparePMS.CatalogueNumber = catalogueNumber;

            if (SpareXML.Element(Const1C.v8 + "Описание") != null)
            {
                if (SparePMS.AdditionalInfo != SpareXML.Element(Const1C.v8 + "Описание").Value)
                    SparePMS.AdditionalInfo = SpareXML.Element(Const1C.v8 + "Описание").Value;
            }

            if (SpareXML.Element(Const1C.v8 + "ManufacturerCatalog") != null)
            {
                string manufacturerCatalogXML = SpareXML.Element(Const1C.v8 + "ManufacturerCatalog").Value;
                if (SparePMS.ManufacturerCatalog == null) //Если не был указан ранее
                {
                    if (!string.IsNullOrWhiteSpace(manufacturerCatalogXML))
                    {
                        int? idManufaturerCatalog = GetManufacturerCatalogXML(manufacturerCatalogXML, ManufacturerCatalogsList);
                        if (idManufaturerCatalog != null)
                            SparePMS.IdManufacturerCatalog = idManufaturerCatalog;
                    }
                }
                else //Если был указан ранее
                {
                    if (SparePMS.ManufacturerCatalog.Name != manufacturerCatalogXML) //проверяем совпадение из XML из 1C и ранее указанного
                        SparePMS.IdManufacturerCatalog = GetManufacturerCatalogXML(manufacturerCatalogXML, ManufacturerCatalogsList);
                }
            }

            // The change stamp is written on every call, even when no field differed, so calling
            // this only after CompareSpareAndXML returns true leaves unchanged spares unstamped.
            // AppManager.CurrentUser must be set.
            SparePMS.ChangeInfo.ModifyDate = DateTime.Now;
            SparePMS.ChangeInfo.IdUser = AppManager.CurrentUser.Id;

            return SparePMS;
        }
    }
}
