/*
 * Creates, loads, lists and retires inspection names, mapping HSEQ_InspectionName entities to
 * UI_InspectionName objects. Errors follow one pattern throughout: they are shown to the user and
 * turned into null for queries or false for actions, so callers test the return value instead of
 * catching. DeleteOrSetUnactive chains the other helpers. It first asks whether the name was ever
 * exported, then whether an inspection or plan uses it. Only when both answers are a definite no
 * does it delete the record through the base service; otherwise it deactivates the name.
 */
using DBServices.HSEQ;
using HSEQModule.Services;
using HSEQModule.UI.Directories;
using System;
using UIMessager.Services.Message;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using global::UI;
using ViewModelBaseSolutions.UIEntityHelper;
using System.Collections.Generic;

namespace HSEQModule.ViewModels.Services
{
    public class InspectionNameService : TService<UI_InspectionName>
    {
        #region - public -

        /// <summary>
        /// Fleet names start active and flagged as fleet inspections. The SIRE and plan flags keep
        /// whatever defaults UI_InspectionName gives them.
        /// </summary>
        public UI_InspectionName CreateNewForFleet()
        {
            var inspectioName = new UI_InspectionName();
            inspectioName.IsActive = true;
            inspectioName.IsFlotInspection = true;
            return inspectioName;
        }

        /// <summary>
        /// Unlike fleet names, company names also clear the SIRE and show-in-plan flags explicitly,
        /// as well as the fleet flag.
        /// </summary>
        public UI_InspectionName CreateNewForCompany()
        {
            var inspectioName = new UI_InspectionName();
            inspectioName.IsActive = true;
            inspectioName.IsFlotInspection = false;
            inspectioName.IsSIRE = false;
            inspectioName.IsShowInPlan = false;
            return inspectioName;
        }

        public UI_InspectionName GetById(int id)
        {
            UI_InspectionName inspectionName;

            try
            {
                var inspectioNameDB = new HSEQ_InspectionName(id);
                inspectionName = new UI_InspectionName(inspectioNameDB);
            }
            catch (UserMsgException ex) { ex.Show(); inspectionName = null; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); inspectionName = null; }

            return inspectionName;
        }

        /// <summary>
        /// Returns a tri-state: true or false is the answer, and null means the check failed and
        /// the error was already shown.
        /// </summary>
        public bool? WasEverExported(UI_InspectionName obj)
        {
            try
            {
                return obj.WasEverExported();
            }
            catch (UserMsgException ex) { ex.Show(); return null; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); return null; }
        }

        public bool LoadChangeInfo(UI_InspectionName obj)
        {

            try
            {
                obj.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); return false; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); return false; }
        }

        public List<UI_InspectionName> GetAllActiveByType(bool isForFlot)
        {
            
            try
            {
                var inspectionList_DB = HSEQ_InspectionName.GetAllActiveByType(isForFlot);
                return UIEntityListConvertor.Convert<HSEQ_InspectionName,
                    UI_InspectionName>(inspectionList_DB);
            }
            catch (UserMsgException ex) { ex.Show(); return null; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); return null; }
        }

        /// <summary>
        /// The list from GetAllActiveByType, which is null after a load error, is wrapped in a
        /// UI_ItemCollection. That collection is itself returned as the item list.
        /// </summary>
        public List<UI_Item<UI_InspectionName>> GetAllActiveByType_UIItems_WithAllItem(bool isForFlot)
        {
            var inspectionList = this.GetAllActiveByType(isForFlot);
            return new UI_ItemCollection<UI_InspectionName>(inspectionList, true, false, null);
        }

        public List<UI_InspectionName> GetForPlan(int year)
        {
            try
            {
                var inspectionList_DB = HSEQ_InspectionName.GetForPlan(year);
                return UIEntityListConvertor.Convert<HSEQ_InspectionName,
                    UI_InspectionName>(inspectionList_DB);
            }
            catch (UserMsgException ex) { ex.Show(); return null; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); return null; }
        }

        /// <summary>
        /// Example: a name that was never exported but is used by an existing plan gives false,
        /// then true, so it is deactivated rather than deleted. A failed export check returns false
        /// with nothing changed.
        /// </summary>
        public bool DeleteOrSetUnactive(UI_InspectionName inspectionName)
        {
            var wasEverExported = this.WasEverExported(inspectionName);
            if (!wasEverExported.HasValue)
                return false;
            if (wasEverExported.Value)
                return setUnActive(inspectionName);
            var isUsed = ifInspectionOrPlanExist(inspectionName);
            // If the usage check failed, nothing is deleted or deactivated either.
            if (!isUsed.HasValue)
                return false;
            if (isUsed.Value)
                return setUnActive(inspectionName);

            // Reached only for a name that was never exported and is not in use.
            return base.Delete(inspectionName);
        }

        #endregion

        #region - private -  

        /// <summary>
        /// Returns the result of the entity's own SetUnActive, or false after showing an error.
        /// </summary>
        private bool setUnActive(UI_InspectionName inspectionName)
        {
            try
            {
                return inspectionName.SetUnActive();
            }
            catch (UserMsgException ex) { ex.Show(); return false; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); return false; }
        }

        /// <summary>
        /// Errors are shown and reported as null.
        /// </summary>
        private bool? ifInspectionOrPlanExist(UI_InspectionName inspectionName)
        {
            try
            {
                return HSEQ_InspectionName.IfInspectionOrPlanWithSameNameExist(inspectionName.Id);
            }
            catch (UserMsgException ex) { ex.Show(); return null; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); return null; }
        }

        #endregion
    }
}
