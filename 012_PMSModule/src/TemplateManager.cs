/*
 * Builds job periods from template periods and deletes template objects or whole templates, asking
 * the user whether catalogue objects built from them are deleted too or only released from the
 * template. New periods and counters get their change info from
 * PMSModuleManager.SetChangeInfoForNewEntity. Deletions pass PMSModuleManager.UpdateChangeInfo and
 * CreateRemovingCommandIfRequired as callbacks, so the entity classes stamp edits and create
 * removal commands themselves. The bool-returning methods catch failures, show a UserMsgException
 * by itself and any other exception as an error message, and return false.
 */
using DBServices.EDM;
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib.Tree;
using Shared;
using DBServices.PMS;
using BaseLib;
using UIMessager.Services;
using UIMessager.Services.UserMsgManager;
using static UIMessager.Services.Message.MsgSpecialConfirm;
using static UIMessager.Services.Message.MsgError;
using UIMessager.Services.Message;
using System.Windows;
using UIMessager.Forms;
using PMSModule.Properties;

namespace PMSModule
{
    class TemplateManager
    {
        /// <summary>
        /// Создает для владеющего объекта ownerObj задание (PMS_JobPeriod) по шаблону tJobPeriod (PMS_TJobPeriod)
        /// </summary>
        /// <param name="ownerObj">Владелец задания, к которому будет принадлежать создаваемое задание</param>
        public static PMS_JobPeriod CreateJobPeriodByTempl(PMS_Object ownerObj, PMS_Job ownerJob, PMS_TJobPeriod tJobPeriod)
        {
            // The period points both at its job and at the template period it came from.
            // SetChangeInfoForNewEntity stamps the current user, and on a ship module the state it
            // sets also depends on the user's rights.
            PMS_JobPeriod per = new PMS_JobPeriod 
            { IdJob = ownerJob.Id, IdTJobPeriod = tJobPeriod.Id };
            PMSModuleManager.SetChangeInfoForNewEntity<PMS_JobPeriod>(per);
            per.TJobPeriod = tJobPeriod;

            // Calendar periods need no counter. Counter-based periods must be bound to the owner
            // object's counter of the template's counter type.
            if (!tJobPeriod.IsCalendarPeriod)
            {
                per.RefObject_Counter =
                                 ownerObj.ObjectCounters.Where(c => c.IdCounterType == tJobPeriod.IdCounterType).FirstOrDefault();
                // If the object has no counter of that type yet, one is created and added to
                // ObjectCounters, so a later period of the same type on the same object finds and
                // shares it instead of making a second counter. IdCounterType.Value throws if a
                // non-calendar template period has no counter type.
                if (per.RefObject_Counter == null)
                {
                    per.RefObject_Counter = new PMS_Object_Counter { IdCounterType = tJobPeriod.IdCounterType.Value,
                        IdObject = ownerObj.Id };
                    PMSModuleManager.SetChangeInfoForNewEntity<PMS_Object_Counter>(per.RefObject_Counter);
                    ownerObj.ObjectCounters.Add(per.RefObject_Counter);
                }
            }

            return per;
        }

        /// <summary>
        /// Создает по периодам справочника заданной работы этой работы все задания
        /// </summary>
        public static List<PMS_JobPeriod> CreateJobPeriodsForShipCatalogByTPeriods(List<PMS_TJobPeriod> tPeriods, PMS_TJob tJob)
        {
            List<PMS_JobPeriod> periods = new List<PMS_JobPeriod>();
            foreach (PMS_TJobPeriod tPer in tPeriods)
            {
                // Jobs are fetched again for every template period, and one period is made per
                // pair of template period and job: 2 template periods and 3 jobs give 6 periods.
                // An empty tPeriods gives an empty list without any query.
                var jobsTempl = PMS_Job.GetJobsUsedThisTJob(tJob, true);//из шаблона задач шаблона проекта создаем новые задачи
                foreach (var job in jobsTempl)
                    periods.Add(CreateJobPeriodByTempl(job.Object, job, tPer));
            }
            return periods;
        }
        /// <summary>
        /// По набору периодов заданий справочника возвращает набор всех заданий, их использующих
        /// </summary>
        public static List<PMS_JobPeriod> GetJobPeriodsOfShipCatalogUsedTPeriod(List<PMS_TJobPeriod> tPeriods)
        {
            List<PMS_JobPeriod> periods = new List<PMS_JobPeriod>();
            foreach (PMS_TJobPeriod tper in tPeriods)
                periods = periods.Concat(PMS_JobPeriod.GetPeriodsUsedThisTPeriod(tper, false)).ToList();

            // Besides collecting, this loop records removal commands. The ship is not read from
            // the period, so its job is loaded by IdJob and its IdShip is passed separately to
            // CreateRemovingCommandIfRequired.
            foreach (PMS_JobPeriod per in periods)
            {
                if (PMSModuleManager.IsRequiredRemovingCommandForEntity(per))
                {
                    PMS_Job job = new PMS_Job(per.IdJob);
                    PMSModuleManager.CreateRemovingCommandIfRequired(per, job.IdShip);
                }
            }

            return periods;
        }

        public static bool DeleteTObj(PMS_TemplateNode objNode)
        {
            ProgressForm progr = new ProgressForm();
            PMS_TObject tObj = objNode.TObjectOfCurTempl;
            String message;

            try
            {
                // A node that links a subtemplate gets a text naming that subtemplate instead of
                // the plain delete confirmation.
                message = objNode.IsLinkOnSubTempl ? String.Format(ResourcesMsg.mConfirmExcludedSubTemplate, objNode.TObject.CurrentTemplate.Name) : ResourcesMsg.mConfirmDelTObject;
                // When this returns true with existObjs set, the user chooses between deleting the
                // catalogue objects or releasing them. When it returns true without existObjs, a
                // plain confirmation leads to release. When it returns false, tObj is simply
                // deleted.
                if (PMS_Object.IsExistObjectsUsedThisTObj(tObj, out bool existObjs))
                {
                    if (existObjs)
                    {
                        List<ConfirmVariantType> lstVariants = new List<ConfirmVariantType>
                        {
                            new ConfirmVariantType(ResourcesMsg.mVariantDelObjects),
                            new ConfirmVariantType(ResourcesMsg.mVariantNotDelObjects)
                        };
                        // Answering No returns false before anything is changed or the progress
                        // window is shown.
                        if (MsgSpecialConfirm.Show(message, ResourcesMsg.mWhatToDoInCataloguesUsedTempl, ref lstVariants) == MessageBoxResult.No) return false;

                        progr.Show();
                        // Variant 0 deletes the catalogue objects together with the template
                        // object. Variant 1 keeps the objects but detaches them from the template.
                        // Each edited entity goes through UpdateChangeInfo.
                        if (lstVariants[0].IsSelected) DeleteTObjWithObjects(tObj);
                        else if (lstVariants[1].IsSelected)
                            tObj.DeleteAndReleaseObjectsFromTempl(PMSModuleManager.UpdateChangeInfo);
                        progr.Close();
                    }
                    else
                    {
                        if (MsgConfirm.Show(message) == MessageBoxResult.No) return false;
                        progr.Show();
                        tObj.DeleteAndReleaseObjectsFromTempl(PMSModuleManager.UpdateChangeInfo);
                        progr.Close();
                    }
                }
                else
                {
                    if (MsgConfirm.Show(message) == MessageBoxResult.No) return false;
                    tObj.Delete();
                }
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex);
            }
            // Reached only after an exception. It closes the progress window that may have been
            // shown before the failure, then reports false.
            progr.Close();
            return false;
        }

        internal static void DeleteTObjWithObjects(PMS_TObject obj)
        {
            List<PMS_Object> objsList = PMS_Object.GetObjectsUsedThisTObj(obj, false, false, false);
            // The objects are gathered first and handed over with both PMSModuleManager callbacks,
            // so each deleted object gets its change info updated and a removal command where one
            // is required.
            obj.DeleteWithObjects(objsList, PMSModuleManager.UpdateChangeInfo, PMSModuleManager.CreateRemovingCommandIfRequired);
        }

        public static bool DeleteTemplate(PMS_Template templ)
        {
            ProgressForm progr = new ProgressForm();
            // This is read before the try. The template tree must be loaded and have at least one
            // root node, otherwise the exception reaches the caller instead of a message. The
            // root's template object stands for the whole template when checking for catalogue
            // objects.
            PMS_TObject rootTobj = (templ.TemplateTree.RootNodes[0] as PMS_TemplateNode).TObject;

            try
            {
                if (PMS_Object.IsExistObjectsUsedThisTObj(rootTobj, out bool existObjs))
                {
                    if (existObjs)
                    {
                        List<ConfirmVariantType> lstVariants = new List<ConfirmVariantType>
                        {
                            new ConfirmVariantType(ResourcesMsg.mVariantDelObjects),
                            new ConfirmVariantType(ResourcesMsg.mVariantNotDelObjects)
                        };
                        if (MsgSpecialConfirm.Show(ResourcesMsg.mConfirmDelTemplate, ResourcesMsg.mWhatToDoInCataloguesUsedTempl, ref lstVariants) == MessageBoxResult.No) return false;

                        progr.Show();
                        if (lstVariants[0].IsSelected)
                        {
                            List<PMS_Object> objs = PMS_Object.GetObjectsUsedThisTObj(rootTobj, false, false, false);
                            templ.DeleteWithObjects(objs, PMSModuleManager.UpdateChangeInfo, PMSModuleManager.CreateRemovingCommandIfRequired);
                        }
                        else if (lstVariants[1].IsSelected)
                            templ.DeleteAndReleaseObjectsFromTempl(PMSModuleManager.UpdateChangeInfo);
                        progr.Close();
                    }
                    else
                    {
                        if (MsgConfirm.Show(ResourcesMsg.mConfirmDelTemplate) == MessageBoxResult.No) return false;
                        progr.Show();
                        templ.DeleteAndReleaseObjectsFromTempl(PMSModuleManager.UpdateChangeInfo);
                        progr.Close();
                    }
                }
                else
                {
                    if (MsgConfirm.Show(ResourcesMsg.mConfirmDelTemplate) == MessageBoxResult.No) return false;
                    templ.Delete();
                }

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex);
            }
            progr.Close();
            return false;
        }

        internal static bool DeleteTemplateWithReleasingObjects(PMS_Template templ)
        {
            try
            {
                // Unlike DeleteTemplate, this asks nothing and loads the tree itself when needed.
                // It then always releases objects rather than deleting them.
                if (!templ.IsLoadedTree) templ.LoadTemplateTree(null);
                templ.DeleteAndReleaseObjectsFromTempl(PMSModuleManager.UpdateChangeInfo);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex);
            }
            return false;
        }

        internal static bool FreeObjectFromTemplAndDeleteTObject(int objId, int tObjId)
        {
            try
            {
                // The static method detaches object objId from its template and deletes template
                // object tObjId, using the same two callbacks as the deletions above.
                PMS_Template.FreeObjectFromTemplAndDeleteTObject(objId, tObjId, PMSModuleManager.UpdateChangeInfo,
                                                                  PMSModuleManager.CreateRemovingCommandIfRequired);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex);
            }
            return false;
        }
    }
}
