using BaseLib;
using BaseLib.Tree;
using DBServices.EDM;
using DBServices.PMS;
using System;
using System.Linq;

namespace PMSModule.Managers
{

    /// <summary>
    /// основная задача - проверить, не сломалось ли что-то в процессе работы - поиск ошибок в дереве объектов и структуры шаблонов
    /// </summary>

    public class ObjectByTemplateAnalyzeManager
    {
        /// <summary>
        /// Walks every template and every object built from its root. It adds branches the template
        /// has but the object tree lacks. Any exception is logged and returns false.
        /// </summary>
        public static bool AnalyzeAndCorrect()
        {
            try
            {
                foreach (PMS_Template template in PMS_Template.GetAll().ToList())
                {
                    //анализируем всё, что есть в базе
                    template.LoadTemplateTree(null, true);

                    // Only the first root node is checked. A template with no root node throws
                    // here and ends the whole run with false.
                    PMS_TemplateNode PMS_TemplateNode = (PMS_TemplateNode)((ITree)template.TemplateTree).RootNodes.First();
                    foreach (PMS_Object obj in PMS_Object.GetObjectsUsedThisTObj(PMS_TemplateNode.TObject, false, false, false, false))
                    {
                        AnalyzeAndCorrectChild(obj, PMS_TemplateNode);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "ObjectByTemplateAnalyzeManager LOG: Correction of missed objects is failed!");
                return false;
            }
        }

        private static void AnalyzeAndCorrectChild(PMS_Object obj, PMS_TemplateNode templateNode)
        {
            // Children are loaded from the database before they are compared with the template.
            obj.LoadChildren(false, false, null);

            //если объект имеет детей в базе - проверяем, не поломано ли что-то
            if (obj.ObjectChildren != null && obj.ObjectChildren.Count > 0)
            {
                foreach (PMS_TemplateNode childTemplateNode in templateNode.Nodes)
                {
                    if (childTemplateNode.IsLinkOnSubTempl)
                    {
                        // Sub-template link nodes are matched by IdTObjectSubLink and are not
                        // walked into. Ordinary nodes are matched by IdTObject.
                        bool hasLinkedObject = obj.ObjectChildren.Any(x => x.IdTObjectSubLink == childTemplateNode.ID);
                        if (!hasLinkedObject)
                        {
                            AppManager.WriteLog("ObjectByTemplateAnalyzeManager LOG: try to correct mistake - SUBLINK template id " + childTemplateNode.ID + " couldn't find in children object id " + obj.Id);
                            correctNonconformity(childTemplateNode, obj);
                        }
                    }
                    else
                    {
                        // First throws InvalidOperationException when no child matches, and that
                        // is the "missing" signal. When several children match, only the first is
                        // checked recursively.
                        try
                        {
                            //если в объекте отсутствует какой-либо объект, имеющийся в шаблоне, его - добавляем
                            PMS_Object childTemplObject = obj.ObjectChildren.Where(x => x.IdTObject == childTemplateNode.ID).First();
                            //если дочерний объект найден, проверяем его на целостность
                            AnalyzeAndCorrectChild(childTemplObject, childTemplateNode);
                        }
                        catch (InvalidOperationException)//если найти не удалось
                        {
                            //нет дочернего объекта для присутствующего шаблона - надо создать ветвь
                            AppManager.WriteLog("ObjectByTemplateAnalyzeManager LOG: try to correct mistake - template id " + childTemplateNode.ID + " couldn't find in children object id " + obj.Id);
                            // A branch created here is not analyzed again in this run.
                            correctNonconformity(childTemplateNode, obj);
                        }
                    }
                }
            }
            //если к объекту нет потомков
            else//значит нужно добавить всех потомков в объект
            {
                if (templateNode.Nodes != null && templateNode.Nodes.Count > 0)
                    AppManager.WriteLog("ObjectByTemplateAnalyzeManager LOG: try to correct mistake - EXISTS children template id " + templateNode.ID + " BUT NO children object id " + obj.Id);

                foreach (PMS_TemplateNode childTemplateNode in templateNode.Nodes)
                {
                    correctNonconformity(childTemplateNode, obj);
                }
            }
        }

        private static void correctNonconformity(PMS_TemplateNode templateNodeToAdd, PMS_Object objParent)
        {
            Int32 buffIDs = 0;
            // The new branch goes under objParent with the parent's partition and ship. buffIDs
            // starts at 0 and is discarded after the call.
            TemplateVesselCatalogueCreator.CreateAndAddBranchOfObjectsByTempl(templateNodeToAdd, objParent.Id, objParent.IdPartition, objParent.IdShip, ref buffIDs);
        }
    }
}
