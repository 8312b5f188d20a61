using BaseLib;
using DBServices;
using DBServices.EDM;
using DBServices.PMS;
using DBServices.UsualEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using UIMessager.Forms;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule.Managers
{
    //класс создания объекта в каталоге корабля на основе его структуры из шаблонов
    internal class TemplateVesselCatalogueCreator
    {
        /// <summary>
        /// Creates a vessel catalogue branch from a template node under the given catalogue node
        /// and returns the id of the new root object, or 0 when creation failed and the partial
        /// branch was deleted.
        /// </summary>
        public static int AddObjCreatedByTempl(PMS_TemplateNode tObjNode, PMS_ObjectNode objParentNode, Ship CurrentShip)
        {
            int objId = 0;

            try
            {
                int? parentId = (objParentNode.IsObject) ? (int?)objParentNode.Object.Id : null;
                // A parent object passes its own partition on; a partition node is used only when
                // its id is positive, otherwise the new object gets no partition.
                int? partitionId = (objParentNode.IsObject) ? objParentNode.Object.IdPartition : (objParentNode.Partition.Id > 0) ? (int?)objParentNode.Partition.Id : null;

                // objId is passed by ref so that, if a child fails, the catch block still knows
                // the root that was already created and can delete the whole branch through it.
                CreateAndAddBranchOfObjectsByTempl(tObjNode, parentId, partitionId, CurrentShip.ID, ref objId);

                return objId;
            }
            catch (Exception ex)
            {
                // Null means nothing was created, true means the partial branch was removed, false
                // means removal also failed and the user must clean up by hand.
                bool? objDeleted = null;
                Exception deletingEx = null;

                //если некоторые объекты структуры создались, удаляем их (в остальные случаи вряд ли возможны)
                if (objId > 0)
                {
                    try
                    {
                        PMS_Object obj = new PMS_Object(objId);
                        // Deleting the root object is relied on to remove every child created
                        // under it, so only the root id has to be tracked.
                        obj.Delete(PMSModuleManager.CreateRemovingCommandIfRequired);

                        objId = 0;
                        objDeleted = true;
                    }
                    catch (Exception ex1)
                    {
                        deletingEx = ex1;
                        objDeleted = false;
                    }
                }

                if (objDeleted == null)
                    //показываем ошибку
                    new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Adding, ex, true);
                else if (objDeleted.Value)
                {
                    //если объект удалился полностью, то показываем ошибку
                    Exception newEx = new Exception($"The object was created by template \"{tObjNode.Title}\" not completely (see exception below)! " +
                        $"But then it was successfully deleted from the catalogue automatically!", ex);
                    new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Adding, newEx, true);
                }
                else
                {
                    //записываем в лог
                    AppManager.WriteLog(ex);
                    // Both exceptions are logged because the message below names only the template
                    // and shows neither error.
                    AppManager.WriteLog(deletingEx);

                    //если объект удалился неполностью, то показываем ошибку с просьбой удалить объект вручную
                    new UserMsg().Show
                    (new List<System.Linq.Expressions.Expression<Func<string>>>()
                    { () => Properties.Resources.mErCreateObjByTemplNotFull_part1,
                        () => Properties.Resources.mErCreateObjByTemplNotFull_part2},
                    new List<string>() { tObjNode.Title });
                }
            }

            // Reached with objId 0 after a rollback, or with the root id if the failed deletion
            // left the object in place.
            return objId;
        }

        //метод создания объекта каталога по шаблону, сохраняется так же информация о том, что объект создан по шаблону
        public static void CreateAndAddBranchOfObjectsByTempl(PMS_TemplateNode tObjMainNode, int? objParentId, int? partitionId, int? shipId, ref int objId)
        {
            //добавляем основной объект нового шаблона и по нему устанавливаем (если впервые) id созданного основного объекта 
            objId = createAndAddObjByTemplNode(tObjMainNode, objParentId, partitionId, shipId);

            //для каждого дочернего узла, создаем дочерние объекты
            foreach (PMS_TemplateNode tObjChildNode in tObjMainNode.Nodes)
            {
                // Each child gets its own id holder because only the top-level caller needs the
                // root id for rollback.
                int childId = 0;
                CreateAndAddBranchOfObjectsByTempl(tObjChildNode, objId, partitionId, shipId, ref childId);
            }
        }

        //метод создания узла-объекта каталога по объекту шаблона, при этом сохраняется информация о том, что объект создан по шаблону
        private static int createAndAddObjByTemplNode(PMS_TemplateNode tObjNode, int? objParentId, int? partitionId, int? shipId)
        {
            // A link to a sub-template is created from the linked sub-template's object, not from
            // the link node itself.
            var tobj = (tObjNode.IsLinkOnSubTempl) ? tObjNode.TObjectIsSubLink : tObjNode.TObject;
            PMS_Object obj = PMS_Object.AddObjectByTObject(tobj, objParentId, partitionId, shipId, PMSModuleManager.SetChangeInfoForNewEntity<PMS_IChangingEntityExpansion>);

            //возвращаем id созданного объекта (чтобы потом каждый дочерний получил его, как родителя)
            return obj.Id;
        }

        //метод создания шаблона по объекту части с последующей привязкой объекта к созданному шаблону
        public static void CreateTemplBasedObjAndThenConnectObjToTempl(PMS_Object obj, Action loadAfterCreatingTempl)
        {
            // Only an explicit No cancels; any other result of the dialog goes on to create the
            // template.
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmCreateTempllBasedObj) ==
                System.Windows.MessageBoxResult.No)
                return;

            var pr = new ProgressForm();
            pr.Show();
            PMS_Template templ;
            // templ is assigned before the try in createTemplBasedObj, so it is never null here;
            // only its Id shows whether it reached the database.
            bool isFullyComplited = createTemplBasedObj(obj, out templ);
            pr.Close();

            // The view is reloaded whenever the template got an id, even after a partial failure,
            // so the user sees what exists before being asked to delete it.
            if (templ != null && templ.Id > 0 && loadAfterCreatingTempl != null)
                loadAfterCreatingTempl();

            // The delete question is asked only for a template that was saved but not completed.
            if (isFullyComplited || templ == null || templ.Id <= 0)
                return;

            //если создание шаблона не удалось полностью, то тогда спрашиваем, нужно ли удалить шаблон
            if (MsgConfirm.Show(string.Format(Properties.ResourcesMsg.mConfirmDelTemplCreatedBasedObjNotFull,
                Properties.Resources.txtIncludeInTempl)) ==
                System.Windows.MessageBoxResult.Yes)
            {
                var p2 = new ProgressForm();
                p2.Show();
                bool isCorrectDeleted = TemplateManager.DeleteTemplateWithReleasingObjects(templ);
                p2.Close();

                if (isCorrectDeleted && loadAfterCreatingTempl != null)
                    loadAfterCreatingTempl();
            }
        }

        //метод создания корневого шаблона по объекту и объектов шаблона по его дочерним объектам
        private static bool createTemplBasedObj(PMS_Object obj, out PMS_Template templ)
        {
            //создаем шаблон с именем объекта
            templ = new PMS_Template() { Name = obj.Name };
            // Errors are shown here and turned into false, so the caller decides about cleanup
            // from the return value and templ.Id.
            try
            {
                // The returned id is the template's root node, which becomes the parent of the
                // template objects built from the source object's children.
                int templActivitiveRootId = templ.AddTemplateAndCreateMainNodeFromObj(obj.Id, PMSModuleManager.SetChangeInfoForNewEntity<PMS_IChangingEntityExpansion>,
                    PMSModuleManager.UpdateChangeInfo<PMS_IChangingEntityExpansion>);

                //создаем объекты шаблона по дочерним объектам исходного объекта
                createTObjectBasedObj(obj.Id, templ.Id, templActivitiveRootId);

                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                // A UserMsgException carries its own prepared message, so it is shown as it is
                // instead of as a generic saving error.
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Saving, ex, true);
            }

            return false;
        }

        //рекурсивный метод создания объектов шаблона по дочерним объектам
        private static void createTObjectBasedObj(int objId, int templId, int parentTObjId)
        {
            //ищем подтвержденные дочерние объекты, которые не подключены к шаблонам
            var childrenIds = PMS_Object.GetOnlyConfirmAndNonTemplChildren(objId);

            //для каждого из объектов создаем объект шаблона и обрабатываем его дочерние объекты
            foreach (int childId in childrenIds)
            {
                // If no template object was created, 0 is passed as the parent id for the
                // grandchildren.
                int newTObjId = createTObjFromObj(childId, templId, parentTObjId);
                createTObjectBasedObj(childId, templId, newTObjId);
            }
        }

        //метод создает объект шаблона по объекту каталога
        private static int createTObjFromObj(int objId, int templId, int parentTObjId)
        {
            // The same call is used in includeObjIntoTempl, where its result is treated as linking
            // the catalogue object to the new template object.
            PMS_TObject createdTObj = PMS_Template.CreateTObjFromObj(objId, templId, parentTObjId,
                PMSModuleManager.SetChangeInfoForNewEntity<PMS_IChangingEntityExpansion>,
                PMSModuleManager.UpdateChangeInfo<PMS_IChangingEntityExpansion>);

            //возвращаем id созданного объекта шаблона (0, если объект не создан)
            return createdTObj?.Id ?? 0;
        }

        //метод добавления объекта части в шаблон (создание объекта шаблона, присоединение данного шаблона к объекту части, а также добавление в шаблоны, использующие данный шаблон корабля, объектов шаблона)
        public static void IncludeObjIntoTempl(PMS_Object obj, PMS_TObject parentTObj, Action loadAfterIncludingTempl)
        {
            // As above, only an explicit No cancels.
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmIncludeInTemplObj) ==
                System.Windows.MessageBoxResult.No)
                return;

            var pr = new ProgressForm();
            int tObjId = 0;
            // Starts as true so that an exception thrown before the include step does not block
            // the later cleanup question.
            bool isShipCataloguesCorrect = true;
            bool isFullyComplited;
            try
            {
                pr.Show();

                //добавляем объект шаблона по родительскому и привязываем объект шаблона к объекту (при этом привязваем ко всем добавленным объектам для кораблей, использующие данный шаблон)
                isFullyComplited = includeObjWithChildrenIntoTempl(obj.Id, obj.IdParent.Value, parentTObj.Id, parentTObj.CurrentTemplate, out tObjId, out isShipCataloguesCorrect);
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Saving, ex, true);
                isFullyComplited = false;
            }
            finally
            {
                pr.Close();
            }


            //если объект шаблона был создан, то вызываем метод обновления
            if (tObjId > 0 && loadAfterIncludingTempl != null)
                loadAfterIncludingTempl();

            // No undo is offered when template objects were already added to other vessels'
            // catalogues and could not be removed, since freeing this one object would not clean
            // those up.
            if (isFullyComplited || tObjId <= 0 || !isShipCataloguesCorrect)
                return;

            //если добавление в шаблон не удалось полностью, то тогда спрашиваем, нужно ли освободить объект части от шаблона,
            //так как объект шаблона не был удален
            if (MsgConfirm.Show(string.Format(Properties.ResourcesMsg.mConfirmCancelIncludingObjInTempl,
                Properties.Resources.txtIncludeInTempl)) ==
                System.Windows.MessageBoxResult.Yes)
            {
                var p2 = new ProgressForm();
                p2.Show();
                // Unlinks the catalogue object from the template and deletes the template object
                // created for it.
                bool isCorrectFreed = TemplateManager.FreeObjectFromTemplAndDeleteTObject(obj.Id, tObjId);
                p2.Close();

                if (isCorrectFreed && loadAfterIncludingTempl != null)
                    loadAfterIncludingTempl();
            }
        }

        //рекурсивный метод подключения объекта и всех его дочерних объектов к шаблону и добавлению в все каталоги по собственному шаблону кораблей
        private static bool includeObjWithChildrenIntoTempl(int objId, int parentObjId, int parentTObjId, PMS_Template templ, out int tObjId, out bool isShipCataloguesCorrect)
        {
            //добавляем объект шаблона по родительскому и привязываем объект шаблона к объекту (при этом привязваем ко всем добавленным объектам для кораблей, использующие данный шаблон)
            bool isFullyComplited = includeObjIntoTempl(objId, parentObjId, parentTObjId, templ, out tObjId, out isShipCataloguesCorrect);
            // Stops at the first failure; template objects already created for earlier siblings
            // and ancestors are kept.
            if (!isFullyComplited)
                return false;

            //ищем все дочерние объекты объекта и запускаем их функцию подключения к шаблону (внутрь которой входит вызов подключения к шаблону дочерних объектов)
            var childrenIds = PMS_Object.GetOnlyConfirmAndNonTemplChildren(objId);
            foreach (int childId in childrenIds)
            {
                int tObjChildId = 0;
                // tObjId, the template object just created for this object, becomes the parent of
                // the children's template objects.
                isFullyComplited = includeObjWithChildrenIntoTempl(childId, objId, tObjId, templ, out tObjChildId, out isShipCataloguesCorrect);
                if (!isFullyComplited)
                    return false;
            }

            return true;
        }

        //метод подключения объекта к шаблону и добавлению в все каталоги кораблей, использующих шаблон, объекта новому шаблона
        private static bool includeObjIntoTempl(int objId, int parentObjId, int parentTObjId, PMS_Template templ, out int tObjId, out bool isShipCataloguesCorrect)
        {
            // tObjId is set only after CreateTObjFromObj returns, so the catch undoes creation
            // only when the template object really exists.
            PMS_TObject tObj = null;
            tObjId = 0;
            isShipCataloguesCorrect = true;

            try
            {
                //добавляем в базу объект шаблона и связков с объектом части
                tObj = PMS_Template.CreateTObjFromObj(objId, templ.Id, parentTObjId, PMSModuleManager.SetChangeInfoForNewEntity<PMS_IChangingEntityExpansion>,
                    PMSModuleManager.UpdateChangeInfo<PMS_IChangingEntityExpansion>);
                tObjId = tObj.Id;

                //получаем все объекты корабля, в которых используется данный шаблон (кроме родительского объекта) и добавляем для них дочерний объект шаблона 
                //(так как у них он отсутствует, предварительно проверив, есть ли у объекта из каталога подходящий объект в шаблоне)
                var objs = PMS_Object.GetObjectsUsedThisTObj(parentTObjId);
                // The source object's parent already holds the new object's data, so it is skipped
                // to avoid a duplicate child.
                foreach (var item in objs.Where(i => i.Id != parentObjId))
                    PMS_Object.AddObjectByTObject(tObj, item.Id, item.IdPartition, item.IdShip, PMSModuleManager.SetChangeInfoForNewEntity<PMS_IChangingEntityExpansion>);

                return true;
            }
            catch (Exception ex)
            {
                bool? tObjDeleted = null;
                Exception deletingEx = null;

                //если некоторые объекты структуры создались, удаляем их (в остальные случаи вряд ли возможны)
                if (tObjId > 0)
                {
                    try
                    {
                        // Unlinking the source object and deleting the template object is relied
                        // on to remove the copies added to other catalogues as well.
                        PMS_Template.FreeObjectFromTemplAndDeleteTObject(objId, tObj.Id,
                            PMSModuleManager.UpdateChangeInfo<PMS_IChangingEntityExpansion>, PMSModuleManager.CreateRemovingCommandIfRequired);

                        tObjId = 0;
                        tObjDeleted = true;
                    }
                    catch (Exception ex1)
                    {
                        deletingEx = ex1;
                        // A failed rollback leaves other catalogues inconsistent, which stops the
                        // caller from offering its own undo.
                        isShipCataloguesCorrect = false;
                        tObjDeleted = false;
                    }
                }

                if (tObjDeleted == null)
                    //показываем ошибку
                    new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Saving, ex, true);
                else if (tObjDeleted.Value)
                {
                    //если объект удалился полностью, то показываем ошибку
                    Exception newEx = new Exception($"The template node was created by object node \"{tObj.Name}\" (id={objId}), but creating object nodes for other catalogues " +
                        $"(used current template) based this template node failed (see exception below)! But then template node was successfully deleted from the template automatically!", ex);
                    new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Saving, newEx, true);
                }
                else
                {
                    //записываем в лог
                    AppManager.WriteLog(ex);
                    AppManager.WriteLog(deletingEx);

                    //если объект удалился неполностью, то показываем ошибку с просьбой удалить объект шаблона вручную
                    new UserMsg().Show
                    (new List<System.Linq.Expressions.Expression<Func<string>>>()
                    { () => Properties.Resources.mErCreateTObjByObjNotFull_part1,  () => Properties.Resources.mErCreateTObjByObjNotFull_part2,
                        () => Properties.Resources.mErCreateTObjByObjNotFull_part3},
                    new List<string>() { tObj.Name, templ.Name});
                }
            }

            // Reached only after an exception; tObjId stays positive only if the rollback failed.
            return false;
        }

        /// <summary>
        /// Adds a sub-template under parentTObj while a progress form is shown, and returns the new
        /// link template object's id, or 0 after a rolled-back failure.
        /// </summary>
        public static int IncludeSubTemplate(PMS_Template subTemplate, PMS_Template currentTemplate, PMS_TObject parentTObj)
        {
            var pr = new ProgressForm();
            pr.Show();

            int subTemplLinkTObjId = includeSubTemplate(subTemplate, currentTemplate, parentTObj);

            pr.Close();

            return subTemplLinkTObjId;
        }

        private static int includeSubTemplate(PMS_Template subTemplate, PMS_Template currentTemplate, PMS_TObject parentTObj)
        {
            int subTemplLinkTObjId = 0;
            // Reads the first root node as the sub-template's main node; a sub-template without
            // root nodes throws here, before the try block.
            var subTemplMainTObjNode = subTemplate.TemplateTree.RootNodes[0] as PMS_TemplateNode;
            try
            {
                //создаем объект шаблона - ссылку на подшаблон под родительским объектом шаблона и добавляем его в базу
                PMS_TObject newSubTemplLinkTObj = new PMS_TObject()
                {
                    IdTemplate = parentTObj.IdTemplate,
                    IdParent = parentTObj.Id,
                    IdSubTemplate = subTemplMainTObjNode.TObject.IdTemplate,
                    UsePostfix = true,
                    TObjectOfSubTemplate = subTemplMainTObjNode.TObject
                };
                // Change info is set before saving because AddComplex writes the link object to
                // the database.
                PMSModuleManager.SetChangeInfoForNewEntity(newSubTemplLinkTObj);
                newSubTemplLinkTObj.AddComplex();
                // Stored before copying to vessel catalogues so the catch can delete the link and
                // the objects created from it.
                subTemplLinkTObjId = newSubTemplLinkTObj.Id;

                //получаем все объекты корабля, в которых используется родительский объект шаблона, и добавляем для них ветку объектов по подшаблону
                var objs = PMS_Object.GetObjectsUsedThisTObj(parentTObj.Id);
                foreach (var obj in objs)
                {
                    int objId = 0;
                    // Every catalogue object made from the parent template object gets a branch
                    // built from the sub-template.
                    createAndAddBranchOfObjectsBySubTemplLinkTObj(newSubTemplLinkTObj, subTemplMainTObjNode, obj, ref objId);
                }
            }
            catch (Exception ex)
            {
                bool? templDeleted = null;
                Exception deletingEx = null;

                //если некоторые объекты структуры создались, удаляем их (в остальные случаи вряд ли возможны)
                if (subTemplLinkTObjId > 0)
                {
                    try
                    {
                        //удаляем объект шаблона - ссылку на подшаблон вместе с объектами
                        var tObjForDel = new PMS_TObject(subTemplLinkTObjId);
                        // Deletes the link template object together with the catalogue objects
                        // already created from it.
                        TemplateManager.DeleteTObjWithObjects(tObjForDel);

                        subTemplLinkTObjId = 0;
                        templDeleted = true;
                    }
                    catch (Exception ex1)
                    {
                        deletingEx = ex1;
                        templDeleted = false;
                    }
                }

                if (templDeleted == null)
                    //показываем ошибку
                    new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Adding, ex, true);
                else if (templDeleted.Value)
                {
                    //если объект удалился полностью, то показываем ошибку
                    Exception newEx = new Exception($"The template '{subTemplate.Name}' (Id={subTemplate.Id}) was included to template '{currentTemplate.Name}' in node '{parentTObj.Name}' (Id ={parentTObj.Id}) (as sub-template), but " +
                        $"creating object nodes for vessel catalogues (used current template) based new template nodes failed (see exception below)! \r\nBut then sub-template was successfully deleted from template automatically!", ex);
                    new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Adding, newEx, true);
                }
                else
                {
                    //записываем в лог
                    AppManager.WriteLog(ex);
                    AppManager.WriteLog(deletingEx);

                    //если объект удалился неполностью, то показываем ошибку с просьбой удалить объект шаблона вручную
                    new UserMsg().Show
                    (new List<System.Linq.Expressions.Expression<Func<string>>>()
                    { () => Properties.Resources.mErIncludeSubTemplToTemplNotFull_part1,  () => Properties.Resources.mErIncludeSubTemplToTemplNotFull_part2,
                        () => Properties.Resources.mErIncludeSubTemplToTemplNotFull_part3},
                    new List<string>() { subTemplMainTObjNode.Title, currentTemplate.Name });
                }
            }

            return subTemplLinkTObjId;
        }

        //метод создания объекта каталога по ссылке на подшаблон, сохраняется так же информация о том, что объект создан по шаблону
        private static void createAndAddBranchOfObjectsBySubTemplLinkTObj(PMS_TObject subTemplLinkTObj, PMS_TemplateNode tObjMainNodeOfSubTempl, PMS_Object parentObject, ref int objId)
        {
            //добавляем основной объект по ссылке на подшаблон и устанавливаем id созданного основного объекта 
            PMS_Object obj = PMS_Object.AddObjectByTObject(subTemplLinkTObj, parentObject.Id, parentObject.IdPartition, parentObject.IdShip, PMSModuleManager.SetChangeInfoForNewEntity<PMS_IChangingEntityExpansion>);
            // The root comes from the link object, while its children come from the sub-template's
            // nodes and share the new root's partition and ship.
            objId = obj.Id;

            //для каждого дочернего узла, создаем дочерние объекты
            foreach (PMS_TemplateNode tObjChildNode in tObjMainNodeOfSubTempl.Nodes)
            {
                int childId = 0;
                CreateAndAddBranchOfObjectsByTempl(tObjChildNode, objId, obj.IdPartition, obj.IdShip, ref childId);
            }
        }
    }
}
