/*
 * Loads inspections, inspection plans and inspectors from the HSEQ data entities, wraps them in UI
 * objects for the view models, and saves inspection state changes back through the entities. Most
 * methods catch a UserMsgException and show it, and show any other exception through UserMsg, then
 * return null or false instead of throwing, so callers must check the result. Each loaded current
 * inspection goes through DefineInspectionState, which maps the stored state, the observation
 * counts and the running module type to a UI state. History lists skip that mapping and are marked
 * closed. Inspector deletion checks the export and usage of the inspector before it calls Delete.
 */
using DBServices.HSEQ;
using DBServices.UsualEntity;
using HSEQModule.Properties;
using HSEQModule.Services;
using HSEQModule.UI;
using HSEQModule.UI.Directories;
using UIMessager.Services.Message;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;
using System.Collections.Generic;
using System.Linq;
using System;
using BaseLib;

namespace HSEQModule.ViewModels.Services
{
    /// <summary>
    /// Service for single inspections and inspection lists, plus the inspection statistics and
    /// state saves. Its list loaders and state helpers are static, so they can be used without an
    /// instance.
    /// </summary>
    public class InspectionService : TService<UI_Inspection>
    {
        /// <summary>
        /// Wraps the entity loaded by id and sets its UI state from the counts the entity carries;
        /// a failed load shows the error and returns null.
        /// </summary>
        public UI_Inspection GetById(int id)
        {
            try
            {
                HSEQ_Inspection uiEntityBase = HSEQ_Inspection.GetById(id);
                UI_Inspection inspection = new UI_Inspection(uiEntityBase);
                DefineInspectionState(inspection);
                return inspection;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
        /// <summary>
        /// Same as GetById but loads through the entity call that includes observations; the UI
        /// state is still taken from the entity's count properties.
        /// </summary>
        public UI_Inspection GetByIdWithObservations(int id)
        {
            try
            {
                HSEQ_Inspection uiEntityBase = HSEQ_Inspection.GetByIdWithObservations(id);
                UI_Inspection inspection = new UI_Inspection(uiEntityBase);
                DefineInspectionState(inspection);
                return inspection;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
        /// <summary>
        /// The data layer gets the module type, so the rows it returns depend on it. The result is
        /// sorted newest first, and in the company module inspections on the same date are ordered
        /// by ship name.
        /// </summary>
        public static List<UI_Inspection> GetFlotInspectionList()
        {
            try
            {
                List<HSEQ_Inspection> uiEntityBase = HSEQ_Inspection.GetFlotInspectionList(AppManager.CommonInfo.Module_IsTypeCompany);
                List<UI_Inspection> uiInspections = UIEntityListConvertor.Convert<HSEQ_Inspection, UI_Inspection>(uiEntityBase);
                if (AppManager.CommonInfo.Module_IsTypeCompany)
                    uiInspections = uiInspections.OrderByDescending(i => i.Date).ThenBy(i => i.Ship.Name).ToList();
                else
                    uiInspections = uiInspections.OrderByDescending(i => i.Date).ToList();
                foreach (UI_Inspection inspection in uiInspections)
                {
                    // Status is computed against today's date at load time and before
                    // DefineInspectionState runs, so a list kept open past midnight keeps the
                    // previous day's status until it is reloaded.
                    inspection.CalculateStatus(DateTime.Today);
                    DefineInspectionState(inspection);
                }
                return uiInspections;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
        /// <summary>
        /// Company inspections are sorted by date only; no ship tie-break is applied here.
        /// </summary>
        public static List<UI_Inspection> GetCompanyInspectionList()
        {
            try
            {
                List<HSEQ_Inspection> uiEntityBase = HSEQ_Inspection.GetCompanyInspectionList();
                List<UI_Inspection> uiInspections = UIEntityListConvertor.Convert<HSEQ_Inspection, UI_Inspection>(uiEntityBase);
                uiInspections = uiInspections.OrderByDescending(i => i.Date).ToList();
                foreach (UI_Inspection inspection in uiInspections)
                {
                    inspection.CalculateStatus(DateTime.Today);
                    DefineInspectionState(inspection);
                }
                return uiInspections;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
        /// <summary>
        /// The date range is passed to the data layer unchanged. The result is ordered the same way
        /// as the current fleet list.
        /// </summary>
        public static List<UI_Inspection> GetFlotHistory(DateTime from, DateTime to)
        {
            try
            {
                List<HSEQ_Inspection> uiEntityBase = HSEQ_Inspection.GetFlotHistory(AppManager.CommonInfo.Module_IsTypeCompany, from, to);
                List<UI_Inspection> uiInspections = UIEntityListConvertor.Convert<HSEQ_Inspection, UI_Inspection>(uiEntityBase);
                if (AppManager.CommonInfo.Module_IsTypeCompany)
                    uiInspections = uiInspections.OrderByDescending(i => i.Date).ThenBy(i => i.Ship.Name).ToList();
                else
                    uiInspections = uiInspections.OrderByDescending(i => i.Date).ToList();
                // History rows get no status calculation and no state mapping; each one is forced
                // to InspectionClosed whatever its stored state is.
                foreach (UI_Inspection inspection in uiInspections)
                    inspection.InspectionState = UI_InspectionState.InspectionClosed;
                return uiInspections;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
        /// <summary>
        /// Company counterpart of GetFlotHistory: date-only descending sort, and every row is
        /// forced to InspectionClosed.
        /// </summary>
        public static List<UI_Inspection> GetCompanyHistory(DateTime from, DateTime to)
        {
            try
            {
                List<HSEQ_Inspection> uiEntityBase = HSEQ_Inspection.GetCompanyHistory(from, to);
                List<UI_Inspection> uiInspections = UIEntityListConvertor.Convert<HSEQ_Inspection, UI_Inspection>(uiEntityBase);
                uiInspections = uiInspections.OrderByDescending(i => i.Date).ToList();
                foreach (UI_Inspection inspection in uiInspections)
                    inspection.InspectionState = UI_InspectionState.InspectionClosed;
                return uiInspections;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
        /// <summary>
        /// Returns true with the counts filled by the entity, or false after logging if anything
        /// throws. Errors are written to the log, not shown to the user.
        /// </summary>
        public static bool CountInspectionOverdueAndNotifyStatusForShip(Ship ship, DateTime checkdate, out int countOverdueJobStatus, out int countPosponedJobStatus)
        {
            try
            {
                HSEQ_Inspection.CalculateInspectionStatusStatisticsForShip(ship.ID, checkdate, out countOverdueJobStatus, out countPosponedJobStatus);
                return true;
            }
            catch (Exception exc)
            {
                AppManager.WriteLog(exc, "Inner exeption: count ship inspection status statistic failed!");
            }
            // C# requires every out parameter to be assigned on each return path, so the failure
            // path sets both counts to zero. A false return tells the caller that these zeros are
            // not real counts.
            countOverdueJobStatus = 0;
            countPosponedJobStatus = 0;
            return false;
        }
        /// <summary>
        /// The nullable date is handed to the entity unchanged; what a null date means is decided
        /// there.
        /// </summary>
        public static bool CountInspectionOverdueAndNotifyStatusForFleet(DateTime? todayDate, out int countOverdueJobStatus, out int countPosponedJobStatus)
        {
            try
            {
                HSEQ_Inspection.CalculateInspectionStatusStatisticsForFleet(todayDate, out countOverdueJobStatus, out countPosponedJobStatus);
                return true;
            }
            catch (Exception exc)
            {
                AppManager.WriteLog(exc, "Inner exeption: count flot inspection status statistic failed!");
            }
            countOverdueJobStatus = 0;
            countPosponedJobStatus = 0;
            return false;
        }
        /// <summary>
        /// Company variant of the statistics call, with the same true/false contract and the same
        /// zeroed outputs on failure.
        /// </summary>
        public static bool CountInspectionOverdueAndNotifyStatusForCompany(DateTime checkdate, out int countOverdueJobStatus, out int countPosponedJobStatus)
        {
            try
            {
                HSEQ_Inspection.CalculateInspectionStatusStatisticsForCompany(checkdate, out countOverdueJobStatus, out countPosponedJobStatus);
                return true;
            }
            catch (Exception exc)
            {
                AppManager.WriteLog(exc, "Inner exeption: count company inspection status statistic failed!");
            }
            countOverdueJobStatus = 0;
            countPosponedJobStatus = 0;
            return false;
        }

        /// <summary>
        /// Returns false when loading the change info failed and the error has already been shown.
        /// </summary>
        public bool LoadChangeInfo(UI_Inspection inspection)
        {
            try
            {
                inspection.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return false;
        }
        /// <summary>
        /// Writes the watched flag through the underlying entity. Unlike the loaders, this method
        /// shows non-user exceptions with the ShowErrorException message type.
        /// </summary>
        public bool SetWatchedValue(UI_Inspection inspection, bool value)
        {
            try
            {
                HSEQ_Inspection.SetWatchedValue(inspection.GetEntity(), value);
                return true;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorException, e);
            }
            return false;
        }
        /// <summary>
        /// The readyForExport flag is passed straight to the entity, which decides between the
        /// export-ready state and the edit state.
        /// </summary>
        public bool SaveReadyForExportOrEditInspectionState(UI_Inspection inspection, bool readyForExport)
        {
            try
            {
                HSEQ_Inspection.SaveReadyForExportOrEditInspectionState(inspection.GetEntity(), readyForExport);
                return true;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorException, e);
            }
            return false;
        }
        /// <summary>
        /// Returns true only if the entity call completes without throwing.
        /// </summary>
        public bool SaveClosedInspectionState(UI_Inspection inspection)
        {
            try
            {
                HSEQ_Inspection.SaveClosedInspectionState(inspection.GetEntity());
                return true;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorException, e);
            }
            return false;
        }

        /// <summary>
        /// Builds an unsaved fleet inspection in memory, with the given date, the creator flag and
        /// the editing state. Nothing is written until it is saved.
        /// </summary>
        public UI_Inspection CreateNewForFleet(bool createdByCompany, DateTime defaultDate)
        {
            UI_Inspection result = new UI_Inspection();
            result.Date = defaultDate;
            result.IsForFleet_UI = true;
            result.IsCreatedByCompany = createdByCompany;
            result.SetInspectionState_Editing();
            return result;
        }
        /// <summary>
        /// Builds an unsaved company inspection with no ship, port or ship comment. The editing
        /// state setter runs before the observation-closing setter.
        /// </summary>
        public UI_Inspection CreateNewForCompany(DateTime defaultDate)
        {
            UI_Inspection result = new UI_Inspection();
            result.IdShip = null;
            result.IsCreatedByCompany = true;
            result.Port = null;
            result.CommentByShip = null;
            result.SetInspectionState_Editing();
            result.SetInspectionState_ObservationsClosing();
            result.Date = defaultDate;
            return result;
        }

        /// <summary>
        /// Convenience overload that reads the observation count, the closed count and the approval
        /// flag from the wrapped entity.
        /// </summary>
        private static void DefineInspectionState(UI_Inspection inspection)
        {
            DefineInspectionState(inspection, inspection.GetEntity().ObservationCount, inspection.GetEntity().ClosedObservationCount, inspection.GetEntity().HasApprovedObservationsToClose);
        }
        /// <summary>
        /// Public so that callers can supply their own counts. For example, in the editing state
        /// with a non-fleet inspection name, 3 of 3 closed gives ObservationsClosed and 2 of 3
        /// gives ObservationClosing; a fleet inspection name always gives Edit.
        /// </summary>
        public static void DefineInspectionState(UI_Inspection inspection, int observationCount, int closedObservationCount, bool hasApprovedObservationsToClose)
        {
            // Stays None for any stored state not handled below. It also stays None when the
            // observation-closing branch throws, because the error is shown and the switch is left
            // without assigning a state.
            UI_InspectionState state = UI_InspectionState.None;
            HSEQ_Inspection inspectionEntity = inspection.GetEntity();
            switch ((InspectionState)inspectionEntity.InspState)
            {
                case InspectionState.Editing:
                    // The editing branch compares the counts with ==, so an inspection with 0
                    // observations and 0 closed counts as ObservationsClosed.
                    if (inspection.InspectionName.IsFlotInspection)
                        state = UI_InspectionState.Edit;
                    else
                        if (closedObservationCount == observationCount)
                        state = UI_InspectionState.ObservationsClosed;
                    else
                        state = UI_InspectionState.ObservationClosing;
                    break;
                case InspectionState.ObservationClosing:
                    try
                    {
                        // ReadyForExport is chosen when the inspection was never exported and it
                        // was created on the side that is running now: a company-created one in
                        // the Company module, or a ship-created one in the Ship module. A
                        // ship-created inspection opened in the Company module falls through to
                        // the count checks.
                        if ((inspectionEntity.WasEverExported() == false && inspectionEntity.IsCreatedByCompany == true && AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company) ||
                            (inspectionEntity.WasEverExported() == false && inspectionEntity.IsCreatedByCompany == false && AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Ship))
                            state = UI_InspectionState.ReadyForExport;
                        else
                        {
                            // With 5 observations and 2 closed, an approved closing request gives
                            // ObservationClosing and no approval gives WaitingForApprove; with 5
                            // of 5 closed the result is ObservationsClosed whatever the approval
                            // flag is.
                            if (closedObservationCount == observationCount)
                                state = UI_InspectionState.ObservationsClosed;
                            else
                                if (hasApprovedObservationsToClose)
                                state = UI_InspectionState.ObservationClosing;
                            else
                                state = UI_InspectionState.WaitingForApprove;
                        }
                    }
                    catch (UserMsgException ue)
                    {
                        ue.Show();
                    }
                    catch (Exception e)
                    {
                        new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
                    }
                    break;
                case InspectionState.Closed:
                    state = UI_InspectionState.InspectionClosed;
                    break;
                default:
                    break;
            }
            // The state is always assigned, even when it is still None, so a state left from an
            // earlier mapping is overwritten.
            inspection.InspectionState = state;
        }
    }
    /// <summary>
    /// Service that loads inspection plans and wraps them in UI_InspectionPlan objects. Failures
    /// are shown and return null.
    /// </summary>
    public class InspectionPlanService : TService<UI_InspectionPlan>
    {
        public UI_InspectionPlan GetById(int id)
        {
            try
            {
                // The plan entity is built from the id through its constructor. Any exception
                // thrown there is shown and the method returns null.
                HSEQ_InspectionPlan uiEntityBase = new HSEQ_InspectionPlan(id);
                return new UI_InspectionPlan(uiEntityBase);
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
        /// <summary>
        /// All three filters go to the entity query unchanged. The result list is converted element
        /// by element into UI plans.
        /// </summary>
        public List<UI_InspectionPlan> GetAllForShip(int inspNameId, int shipId, int year)
        {
            try
            {
                List<HSEQ_InspectionPlan> uiEntityBase = HSEQ_InspectionPlan.GetAllForShip(inspNameId, shipId, year);
                return UIEntityListConvertor.Convert<HSEQ_InspectionPlan, UI_InspectionPlan>(uiEntityBase);
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
    }

    /// <summary>
    /// Service for inspectors: create, load, check and delete. Its check methods return nullable
    /// results, where null means the check failed and the error was already shown.
    /// </summary>
    public class InspectorService : TService<UI_Inspector>
    {
        /// <summary>
        /// Returns an unsaved inspector with nothing filled in.
        /// </summary>
        public UI_Inspector CreateNew()
        {
            return new UI_Inspector();
        }
        public UI_Inspector GetById(int id)
        {
            try
            {
                HSEQ_Inspector uiEntityBase = new HSEQ_Inspector(id);
                return new UI_Inspector(uiEntityBase);
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
        /// <summary>
        /// Three-valued result: true or false from the inspector, or null when the check threw and
        /// its error was already shown to the user.
        /// </summary>
        public bool? WasEverExported(UI_Inspector obj)
        {
            try
            {
                return obj.WasEverExported();
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
        /// <summary>
        /// Returns false after showing the error when the change info could not be loaded.
        /// </summary>
        public bool LoadChangeInfo(UI_Inspector obj)
        {
            try
            {
                obj.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return false;
        }
        /// <summary>
        /// Returns the converted list of every inspector from the entity, or null after an error
        /// has been shown.
        /// </summary>
        public List<UI_Inspector> GetAll()
        {
            try
            {
                List<HSEQ_Inspector> uiEntityBase = HSEQ_Inspector.GetAll();
                return UIEntityListConvertor.Convert<HSEQ_Inspector, UI_Inspector>(uiEntityBase);
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
        /// <summary>
        /// Deletes only when both checks succeed and both answer false. Both checks run before any
        /// message appears, and usage is reported before export, so an inspector that is both used
        /// and exported shows only the usage message.
        /// </summary>
        public bool DeleteIfNotExportedOrUsed(UI_Inspector inspector)
        {
            bool? exported = WasEverExported(inspector);
            // Null means the export check failed and its error was already shown, so the method
            // stops without a second message.
            if (exported == null)
                return false;
            bool? used = ifInspectorUsedInInspections(inspector);
            if (used == null)
                return false;
            // Usage blocks deletion first; the export check result is looked at only after this
            // point.
            if (used == true)
            {
                MsgInformation.Show(ResourcesMsg.mNotDelInspectorBecauseWasUsedInInspections);
                return false;
            }
            if (exported == true)
            {
                MsgInformation.Show(ResourcesMsg.mNotDelInspectorBecauseWasExported);
                return false;
            }
            // Only reached when the inspector was never exported and is not used by any
            // inspection; the result of Delete is returned unchanged.
            return Delete(inspector);
        }
        /// <summary>
        /// If the check fails, the error is shown and null is returned, so nothing is deleted and no
        /// second message appears.
        /// </summary>
        private bool? ifInspectorUsedInInspections(UI_Inspector inspector)
        {
            try
            {
                // The check is made by inspector id, so an inspector that has not been saved yet
                // is checked by whatever id it currently holds.
                return HSEQ_Inspector.IfInspectorUsedInInspections(inspector.Id);
            }
            catch (UserMsgException ue)
            {
                ue.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ShowErrorMessage, e);
            }
            return null;
        }
    }
}
