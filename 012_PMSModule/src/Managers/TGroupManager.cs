/*
 * Static helpers that load, save, add and delete template groups and load templates, each wrapping
 * a DBServices call in a try block. Failures are reported to the user right there. A
 * UserMsgException shows its own message; any other exception goes through UserMsg with a base
 * type that matches the operation: Base for reads, Update for saves, Add and Delete. Callers
 * therefore get null or false instead of an exception. Both tree loaders put a placeholder group
 * first, named from resources, so templates without a group still have a node.
 */
using BaseLib;
using BaseLib.Tree;
using DBServices;
using DBServices.PMS;
using PMSModule.UI.UIEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule.Managers
{
    internal class TGroupManager
    {
        /// <summary>
        /// Null means the group load failed and was already shown to the user; an empty table
        /// yields an empty list instead.
        /// </summary>
        public static List<EntityItem<PMS_TGroup>> GetTGroupsItems()
        {
            List<PMS_TGroup> templateGroups = getTGroupList();
            if (templateGroups == null)
                return null;

            return PMSModuleManager.GenerateEntityItemList(templateGroups, false, PMSModuleManager.EntityItemNoneType.NotSelected).ToList();
        }

        /// <summary>
        /// Wraps each PMS_TGroup in a UI_TGroup, keeping the order. Null again means the load
        /// failed and the error was already reported.
        /// </summary>
        public static List<UI_TGroup> GetTGroupList()
        {
            List<PMS_TGroup> templateGroups = getTGroupList();
            if (templateGroups == null)
                return null;

            List<UI_TGroup> uiList = new List<UI_TGroup>();
            foreach (PMS_TGroup item in templateGroups)
            {
                uiList.Add(new UI_TGroup(item));
            }
            return uiList;
        }

        /// <summary>
        /// Shared by both public list methods so that load errors are reported in one place.
        /// </summary>
        private static List<PMS_TGroup> getTGroupList()
        {
            try
            {
                return PMS_TGroup.GetAll();
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Base, exc, true);
            }
            return null;
        }

        /// <summary>
        /// Builds a tree of all templates under all groups plus the leading placeholder group.
        /// Expand state comes from TemplateGroupExpandNodeSettings and node selection is turned on.
        /// Returns null after showing any error.
        /// </summary>
        public static PMS_TemplGroupTree LoadGroupTemplateTree(bool isLoadActualSolbeniaTemplate, bool showTemplateId)
        {
            try
            {
                List<PMS_Template> templates = PMS_Template.GetAll().ToList();
                List<PMS_TGroup> templGroups = PMS_TGroup.GetAll();
                // Index 0 puts the placeholder ahead of every loaded group.
                templGroups.Insert(0, new PMS_TGroup { Name = Properties.Resources.txtWithoutTGroup });
                int? actualTemplateVersionId = isLoadActualSolbeniaTemplate ? PMS_Template.GetActualSolbeniaTemplateVersion() : null;

                // Selection is switched on through the ITree interface after construction.
                PMS_TemplGroupTree templateTree = new PMS_TemplGroupTree(templates, templGroups,
                    TemplateGroupExpandNodeSettings.Get());
                ((ITree)templateTree).IsEnableSelection = true;
                return templateTree;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Base, exc, true);
            }
            return null;
        }

        /// <summary>
        /// Same as LoadGroupTemplateTree, but limited to the templates that ParentTmp returns as
        /// includable, and the placeholder gets Id 0 explicitly. A null ParentTmp throws inside the
        /// try, so the caller gets the generic error message and a null result.
        /// </summary>
        public static PMS_TemplGroupTree LoadGroupTemplateTree_AsSubTempate(PMS_Template ParentTmp)
        {
            try
            {
                List<PMS_Template> templates = ParentTmp.GetAllForIncludeIntoCurentTmp().ToList();

                List<PMS_TGroup> templGroups = PMS_TGroup.GetAll();
                templGroups.Insert(0, new PMS_TGroup() { Id = 0, Name = Properties.Resources.txtWithoutTGroup });

                PMS_TemplGroupTree templateTree = new PMS_TemplGroupTree(templates, templGroups,
                    TemplateGroupExpandNodeSettings.Get());
                ((ITree)templateTree).IsEnableSelection = true;
                return templateTree;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Base, exc, true);
            }
            return null;
        }

        #region Template
        /// <summary>
        /// Builds a new PMS_Template from the source's Id rather than wrapping the given instance.
        /// Returns null after showing any error.
        /// </summary>
        public static UI_Template GetTemplate(PMS_Template sourceTemplate)
        {
            try
            {
                return new UI_Template(new PMS_Template(sourceTemplate.Id));
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Base, exc, true);
            }
            return null;
        }

        /// <summary>
        /// The return value says whether the save ran without error. wasChanged carries Save's own
        /// result and stays false whenever an exception was caught.
        /// </summary>
        public static bool SaveTemplate(UI_Template template, out bool wasChanged)
        {
            wasChanged = false;
            try
            {
                wasChanged = template.Save();
                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Update, exc, true);
            }
            return false;
        }
        #endregion

        #region TGroup
        /// <summary>
        /// Like GetTemplate, this makes a new PMS_TGroup from the source's Id instead of reusing
        /// the passed object.
        /// </summary>
        public static UI_TGroup GetTGroup(UI_TGroup sourceGroup)
        {
            try
            {
                return new UI_TGroup(new PMS_TGroup(sourceGroup.Id));
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Base, exc, true);
            }
            return null;
        }

        public static bool SaveTGroup(UI_TGroup group, out bool wasChanged)
        {
            wasChanged = false;
            try
            {
                wasChanged = group.Save();
                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Update, exc, true);
            }
            return false;
        }

        /// <summary>
        /// Returns false after reporting the error with the Add base type; on success the group has
        /// been added.
        /// </summary>
        public static bool AddTGroup(UI_TGroup group)
        {
            try
            {
                group.Add();
                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Add, exc, true);
            }
            return false;
        }

        /// <summary>
        /// Refuses with an information message while the group still has templates, then asks for
        /// confirmation. Only an explicit No cancels, so any other dialog result goes on to Delete.
        /// </summary>
        public static bool Delete(UI_TGroup group)
        {
            try
            {
                if (group.HasTemplates())
                {
                    MsgInformation.Show(Properties.ResourcesMsg.mNotDelTGroupBecauseHasTemplates);
                    return false;
                }

                if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelTGroup) == System.Windows.MessageBoxResult.No)
                    return false;

                group.Delete();
                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Delete, exc, true);
            }
            return false;
        }
        #endregion
    }
}
