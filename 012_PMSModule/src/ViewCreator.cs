/*
 * Opens the module's modal windows. Each static method builds a WPF window, usually sets a new
 * view model as its DataContext, wires any handlers or preload calls, and then blocks in
 * ShowDialog until the user closes the window. Callers pass Action delegates that the view models
 * keep and call to refresh the caller's data; a few methods call such a delegate themselves once
 * the window returns. Requisition methods branch on the requisition kind, so Job requisitions get
 * job windows and every other kind gets the spare ones. No fields are declared, so nothing is
 * shared between calls and every call creates its own window.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using BaseLib;
using DBServices;
using DBServices.PMS;
using PMSModule.Forms.MainForm.Settings;
using PMSModule.Forms.Requisitions.RequisitionHistory;
using PMSModule.Forms.Requisitions.RequisitionItem;
using PMSModule.Reports;
using PMSModule.Reports.Requisitions;
using PMSModule.UI.Requisition;
using PMSModule.UIEntities;
using PMSModule.ViewModels.Exchange1C;
using PMSModule.ViewModels.Fleet.Statistics;
using PMSModule.ViewModels.MainForm;
using PMSModule.ViewModels.MainForm.Settings;
using PMSModule.ViewModels.Requisitions.Requisition;
using PMSModule.ViewModels.Requisitions.Requisition.Job;
using PMSModule.ViewModels.Requisitions.Requisition.Spare;
using PMSModule.ViewModels.Requisitions.RequisitionHistory;
using PMSModule.ViewModels.Requisitions.RequisitionItem;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Job;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Spare;
using UI;
using ViewModelBaseSolutions.ModifyVM;
using ViewSolutions.File;

namespace PMSModule
{
    /// <summary>
    /// A stateless set of static dialog openers. Every method ends in ShowDialog, so each call
    /// returns only after its window has closed, and any caller code placed after the call runs
    /// once the dialog is gone.
    /// </summary>
    public class ViewCreator
    {
        #region Statistics

        public static void MonitorView_Show(Action<ModuleTabName> setModuleTabShow)
        {
            var view = new Forms.Fleet.Statistics.MonitorView();
            // The tab callback is handed to the view model unchanged; this method never calls it
            // itself.
            view.DataContext = new MonitorViewModel(setModuleTabShow);
            view.ShowDialog();
        }

        public static void ReportGraphicMainJobsForVesselsForm_Show()
        {
            var view = new ReportGraphicMainJobsForVesselsForm();
            var data = new ReportGraphicMainJobsForVessels_Data();
            view.DataContext = data;
            // Subscribed before ShowDialog because ShowDialog blocks until the window closes;
            // attaching the handler afterwards would miss this window's Closed event.
            view.Closed += data.Report_Closed;
            view.ShowDialog();
        }

        public static void ReportStatisticForm_Show()
        {
            // No DataContext is set here; the report form is shown exactly as its constructor
            // builds it.
            var view = new ReportStatisticForm();
            view.ShowDialog();
        }

        public static void ReportStoreCriticalForm_Show(bool IsShipStore)
        {
            // The store flag reaches only the form constructor; no view model is attached by this
            // method.
            var view = new ReportStoreCriticalForm(IsShipStore);
            view.ShowDialog();
        }

        #endregion


        #region VesselCatalogue
        /// <summary>
        /// Открывает окно "Список всех работ и ремонтов"
        /// </summary>
        internal static void AllJobListForm_Show(Action planOrHistoryWasChanged, JobStatus? jobStatusAsCurrentInFilter = null)
        {
            var view = new Forms.Fleet.VesselCatalogue.Job.AllJobsForm();
            var model = new ViewModels.Fleet.VesselCatalogue.Job.AllJobListFormViewModel(jobStatusAsCurrentInFilter);
            view.DataContext = model;
            view.ShowDialog();
            // The flag is read only after ShowDialog returns, so the caller's refresh runs at most
            // once, after the window closes. It is skipped when the view model reports no change
            // or when the callback is null.
            if (model.PlanOrHistoryWasChanged)
                planOrHistoryWasChanged?.Invoke();
        }

        /// <summary>
        /// Открывает окно "Пропущенные Отсчеты"
        /// </summary>
        internal static void MissedCountersForm_Show(Action<int> onGotoMissedCounterObject)
        {
            var view = new Forms.Fleet.VesselCatalogue.Counter.MissedCountersForm();
            // The int callback is kept by the view model; this method never invokes it, so what
            // happens on a goto is decided entirely by the caller.
            var viewModel = new ViewModels.Fleet.VesselCatalogue.Counter.MissedCountersFormViewModel(onGotoMissedCounterObject);
            view.DataContext = viewModel;
            view.ShowDialog();
        }

        #endregion VesselCatalogue


        #region Templates

        /// <summary>
        /// Редактирование шаблона
        /// </summary>
        /// <param name="ReLoadTmpList">Для вызова обновления списка шаблонов</param>
        public static void TemplateEditView_Show(PMS_Template CurrentObjectTemplate, Action ReLoadTmpList)
        {
            var view = new Forms.Templates.TemplateEditView();
            // ReLoadTmpList goes to the view model, which decides when to call it; unlike the
            // groups window below, nothing is called here after the window closes.
            view.DataContext = new ViewModels.Template.TemplateEditViewModel(CurrentObjectTemplate, ReLoadTmpList);
            view.ShowDialog();
        }

        /// <summary>
        /// Список групп Шаблонов
        /// </summary>
        /// <param name="onReload">Для вызова обновления списка шаблонов</param>
        public static void TemplateGroupsView_Show(Action onReload)
        {
            var view = new Forms.Templates.TemplateGroupsView();
            view.DataContext = new ViewModels.Template.TemplateGroupsViewModel();
            view.ShowDialog();

            // Runs unconditionally once the groups window closes, whether or not anything was
            // edited; a null onReload is skipped.
            onReload?.Invoke();
        }

        #endregion Templates


        #region Requisition

        public static void RequisitionListView_Show(bool showForAllShips)
        {

            var view = new Forms.Requisitions.RequisitionList.RequisitionList();
            // The same window serves both tabs; isSpareRequisitionTab true opens it on spare requisitions.
            view.DataContext = new ViewModels.Requisitions.RequisitionList.RequisitionListsViewModel(showForAllShips,  isSpareRequisitionTab: true);
            view.ShowDialog();
        }

        public static void RequisitionListViewJobTab_Show( bool showForAllShips)
        {
            var view = new Forms.Requisitions.RequisitionList.RequisitionList();
            // isSpareRequisitionTab false opens the shared list window on job requisitions.
            view.DataContext = new ViewModels.Requisitions.RequisitionList.RequisitionListsViewModel(showForAllShips,  isSpareRequisitionTab: false);
            view.ShowDialog();
        }

        public static void RequisitionAddingView_Show(DBServices.PMS.Requisition.RequisitionKind requisitionKind, Action<UI_Requisition> reloadRequisitionListAfterFinishAdding)
        {
            // Only Job gets the job edit window; every other kind falls to the else branch and
            // gets RequisitionEdit. Both branches build the same view model type from the kind, so
            // only the window class differs.
            if (requisitionKind == DBServices.PMS.Requisition.RequisitionKind.Job)
            {
                var view = new Forms.Requisitions.Requisition.RequisitionJobEdit();
                // This overload receives a kind and no requisition, which is the add path; the
                // edit method below passes an existing UI_Requisition instead.
                view.DataContext =
                    new ViewModels.Requisitions.Requisition.RequisitionModifyViewModel(requisitionKind, reloadRequisitionListAfterFinishAdding);
                view.ShowDialog();
            }
            else
            {

                var view = new Forms.Requisitions.Requisition.RequisitionEdit();
                view.DataContext =
                    new ViewModels.Requisitions.Requisition.RequisitionModifyViewModel(requisitionKind, reloadRequisitionListAfterFinishAdding);
                view.ShowDialog();
            }
        }

        public static void RequisitionEdittingView_Show(UI_Requisition req, Action<UI_Requisition> reloadRequisitionListAfterFinishEditting)
        {
            // req must not be null, since its Kind is read at once; the kind picks the window the
            // same way as in the add method.
            if (req.Kind == DBServices.PMS.Requisition.RequisitionKind.Job)
            {
                var view = new Forms.Requisitions.Requisition.RequisitionJobEdit();
                view.DataContext =
                    new ViewModels.Requisitions.Requisition.RequisitionModifyViewModel(req, reloadRequisitionListAfterFinishEditting);
                view.ShowDialog();
            }
            else
            {
                var view = new Forms.Requisitions.Requisition.RequisitionEdit();
                view.DataContext =
                    new ViewModels.Requisitions.Requisition.RequisitionModifyViewModel(req, reloadRequisitionListAfterFinishEditting);
                view.ShowDialog();
            }
        }

        public static void RequisitionView_Show(UI_Requisition req, Action doingAfterMovingToHistory = null)
        {
            // Viewing reuses the two windows that RequisitionClose_Show opens; only the view model
            // type differs. doingAfterMovingToHistory may be null and is passed through as is.
            if (req.Kind == DBServices.PMS.Requisition.RequisitionKind.Job)
            {
                var view = new Forms.Requisitions.Requisition.RequisitionJobViewClose();
                view.DataContext = new RequisitionViewingJobViewModel(req, doingAfterMovingToHistory);
                view.ShowDialog();
            }
            else
            {
                var view = new Forms.Requisitions.Requisition.RequisitionViewClose();
                view.DataContext = new RequisitionViewingViewModel(req, doingAfterMovingToHistory);
                view.ShowDialog();
            }
        }

        public static void RequisitionCopyView_Show(UI_Requisition req, Action<UI_Requisition> reloadRequisitionListAfterFinishEditting)
        {
            // Only Spare requisitions are copied. For any other kind the method returns without
            // opening a window.
            if (req.Kind == DBServices.PMS.Requisition.RequisitionKind.Spare)
            {
                // In a company module the user first picks a target vessel; otherwise the copy
                // opens directly in the spare edit window.
                if (AppManager.CommonInfo.Module_IsTypeCompany)
                {
                    var view = new Forms.Requisitions.Requisition.RequisitionCopySelectVessel();
                    var vm = new RequisitionCopySelectVesselViewModel(req, reloadRequisitionListAfterFinishEditting);
                    view.DataContext = vm;
                    // The vessel list is loaded after DataContext is set and before ShowDialog, so
                    // the list is filled when the modal window appears. Called after ShowDialog,
                    // it would run only once the window had closed.
                    vm.LoadAllVesselList();
                    view.ShowDialog();
                }
                else
                {
                    var view = new Forms.Requisitions.Requisition.RequisitionEdit();
                    view.DataContext =
                        new ViewModels.Requisitions.Requisition.RequisitionModifyViewModel(req, reloadRequisitionListAfterFinishEditting, false);
                    view.ShowDialog();
                }
            }
        }

        public static void RequisitionClose_Show(UI_Requisition req, Action<UI_Requisition> reloadRequisitionListAfterClosigItems)
        {
            // Closing items uses the same windows as viewing but with closing view models. Their
            // callback receives a UI_Requisition, which the caller uses to reload its list.
            if (req.Kind == DBServices.PMS.Requisition.RequisitionKind.Job)
            {
                var view = new Forms.Requisitions.Requisition.RequisitionJobViewClose();
                view.DataContext = new RequisitionCloseJobViewModel(req, reloadRequisitionListAfterClosigItems);
                view.ShowDialog();
            }
            else
            {
                var view = new Forms.Requisitions.Requisition.RequisitionViewClose();
                view.DataContext = new RequisitionCloseViewModel(req, reloadRequisitionListAfterClosigItems);
                view.ShowDialog();
            }
        }

        public static void RequisitionOpenPrintFormByCompany_Show(UI_Requisition req)
        {
            // Spare goes to the spare print form and any other kind to the job print form, with no
            // supplier flag.
            if (req.Kind == DBServices.PMS.Requisition.RequisitionKind.Spare)
            {
                var view = new ReportRequisitionSparePrintForm(req);
                view.ShowDialog();
            }
            else
            {
                var view = new ReportRequisitionJobPrintForm(req);
                view.ShowDialog();
            }
        }

        public static void RequisitionOpenPrintFormByShip_Show(UI_Requisition req)
        {
            // Same kind routing and the same print forms as the company print method above.
            if (req.Kind == DBServices.PMS.Requisition.RequisitionKind.Spare)
            {
                var view = new ReportRequisitionSparePrintForm(req);
                view.ShowDialog();
            }
            else
            {
                var view = new ReportRequisitionJobPrintForm(req);
                view.ShowDialog();
            }
        }

        public static void RequisitionOpenPrintFormForSupplier_Show(UI_Requisition req)
        {
            // Same routing as the other two print methods, but isForSupplier is true for whichever
            // form is chosen.
            if (req.Kind == DBServices.PMS.Requisition.RequisitionKind.Spare)
            {
                var view = new ReportRequisitionSparePrintForm(req, isForSupplier: true);
                view.ShowDialog();
            }
            else
            {
                var view = new ReportRequisitionJobPrintForm(req, isForSupplier: true);
                view.ShowDialog();
            }
        }


        #endregion Requisition


        #region RequisitionHistory
        public static void RequisitionHistoryView_Show(DBServices.PMS.Requisition.RequisitionKind kind, bool showForAllShips, Action reload)
        {
            var view = new RequisitionHistory();
            // One history window serves both kinds; kind and the all-ships flag reach only the
            // view model, and reload is handed over for it to call.
            view.DataContext = new RequisitionHistoryListsViewModel(kind,  showForAllShips, reload);
            view.ShowDialog();
        }
        #endregion RequisitionHistory


        #region RequisitionReferenceBook

        public static void DepartmentsView_Show()
        {
            // Each of the three reference-book windows gets a parameterless view model, so these
            // methods need no input from the caller.
            var view = new Forms.Requisitions.ReferenceBooks.Departments();
            view.DataContext = new ViewModels.Requisitions.ReferenceBooks.DepartmentsViewModel();
            view.ShowDialog();
        }

        public static void TypesView_Show()
        {
            var view = new Forms.Requisitions.ReferenceBooks.Types();
            view.DataContext = new ViewModels.Requisitions.ReferenceBooks.TypesViewModel();
            view.ShowDialog();
        }

        public static void DestinationsView_Show()
        {
            var view = new Forms.Requisitions.ReferenceBooks.Destinations();
            view.DataContext = new ViewModels.Requisitions.ReferenceBooks.DestinationsViewModel();
            view.ShowDialog();
        }
        #endregion


        #region RequisitionItem

        public static void RequisitionItemVesselEdit_Show(
            UI_Requisition requisition, 
            Action<UI_SpareOrderItem> addItem,
            ModifyTViewModel<UI_SpareOrderItem>.AfterSavingChanges refreshItemListAfterSavingChanges)
        {
            var view = new RequisitionItemVesselEdit();

            // In this overload, addItem lets the view model pass a newly created item back to the
            // caller. Which overload runs depends on the second argument's type: Action here,
            // UI_SpareOrderItem in the edit overload below.
            var model = new ViewModels.Requisitions.RequisitionItem.Spare.RequisitionItemModifyByShipViewModel(requisition, addItem, refreshItemListAfterSavingChanges);
            view.DataContext = model;
            view.ShowDialog();
        }

        public static void RequisitionItemVesselEdit_Show(
            UI_Requisition requisition,
            UI_SpareOrderItem itemForEdit,
            ModifyTViewModel<UI_SpareOrderItem>.AfterSavingChanges refreshItemListAfterSavingChanges)
        {
            var view = new RequisitionItemVesselEdit();
            // In this edit overload, the existing item is modified in the same window. Saved
            // changes reach the caller only through refreshItemListAfterSavingChanges.
            var model = new RequisitionItemModifyByShipViewModel(requisition, itemForEdit, refreshItemListAfterSavingChanges);
            view.DataContext = model;
            view.ShowDialog();
        }

        public static void RequisitionItemEditForPendingByCompanyStatus_Show(
            UI_SpareOrderItem itemForEdit)
        {
            // Company-side editing needs only the item, with no requisition and no refresh
            // callback.
            var view = new RequisitionItemCompanyEdit();
            var model = new RequisitionItemModifyByCompanyViewModel(itemForEdit);
            view.DataContext = model;
            view.ShowDialog();
        }

        public static void RequisitionItemVesselClose_Show(
            UI_SpareOrderItem item,
            UI_Requisition requisition,
            Action<UI_SpareOrderItem> doingAfterItemClosed)
        {
            var view = new RequisitionItemVesselClose();
            // The method returns nothing, so doingAfterItemClosed is the only way the caller
            // learns that the item was closed.
            var model = new RequisitionItemCloseByShipViewModel(item, requisition, doingAfterItemClosed);
            view.DataContext = model;
            view.ShowDialog();
        }

        public static void RequisitionItemVesselOther_Show(string currentOtherName, UnitValue? currentUnitValue, Action<string, UnitValue> setOtherSpare)
        {
            var view = new RequisitionItemVesselOther();
            // currentUnitValue may be null, but setOtherSpare takes a non-nullable UnitValue, so
            // the view model must supply a concrete value before calling it.
            var model = new ItemOtherModifyViewModel(currentOtherName, currentUnitValue, setOtherSpare);
            view.DataContext = model;
            view.ShowDialog();
        }

        public static void RegSpareInStore_Show(UI_SpareOrderItem item)
        {
            var view = new RegSpareInStore();
            var model = new RegisterSpareInStoreViewModel(item);
            view.DataContext = model;
            view.ShowDialog();
        }

        public static void SelectObjectForSpareOrderItem_Show(UI_SpareOrderItem item, int? shipId, List<PMS_Object> objects)
        {
            var view = new SelectObjectForSpareOrderItemView();
            // shipId may be null by signature; it and the object list are passed to the view model
            // unchanged.
            var model = new SelectObjectForSpareOrderItemViewModel(item, shipId, objects);
            view.DataContext = model;
            view.ShowDialog();
        }
        #endregion


        #region RequisitionItemJob

        public static void RequisitionItemJobVesselAdd_Show(
            UI_Requisition requisition,
            Action<UI_JobOrderItem> addItem,
            ModifyTViewModel<UI_JobOrderItem>.AfterSavingChanges refreshItemListAfterSavingChanges)
        {
            // The window is built before the view model because the view model needs a delegate
            // bound to LoadData on a panel nested inside this window.
            var view = new RequisitionItemJobVesselAdd();
            var model =
                new ViewModels.Requisitions.RequisitionItem.Job.RequisitionItemJobAddViewModel(
                    new ViewModels.Requisitions.RequisitionItem.Job.
                    RequisitionItemAddJobPanelViewModel.JobInfoLoadMethod(view.jobSelectionPanel.jobInfoAndPlanningPanel.LoadData), addItem, refreshItemListAfterSavingChanges);
            view.DataContext = model;
            // Runs after DataContext is set and before ShowDialog, so the job list is already
            // filled when the modal window opens.
            model.LoadAllJobListPanelVMByFilters();
            view.ShowDialog();
        }

        public static void RequisitionItemJobVesselEdit_Show(
            UI_JobOrderItem itemForEdit,
            ModifyTViewModel<UI_JobOrderItem>.AfterSavingChanges refreshItemListAfterSavingChanges)
        {
            var view = new RequisitionItemJobVesselEdit();

            // Unlike the spare item edit overload, the job edit takes no requisition, only the
            // item and the refresh callback.
            var model =
                new RequisitionItemJobVesselEditViewModel(itemForEdit, refreshItemListAfterSavingChanges);
            view.DataContext = model;
            view.ShowDialog();
        }

        public static void RequisitionItemJobCompanyEdit_Show(UI_JobOrderItem itemForEdit)
        {
            var view = new RequisitionItemJobCompanyEdit();
            var model = new RequisitionItemModifyByCompanyJobViewModel(itemForEdit);
            view.DataContext = model;
            view.ShowDialog();
        }

        public static void RequisitionItemJobVesselClose_Show(
            UI_JobOrderItem item,
            UI_Requisition requisition,
            Action<UI_JobOrderItem> doingAfterItemClosed)
        {
            // When a plan is attached, the item can only be closed if JobPlanHistoryManager
            // reports it as the first actual plan item; otherwise the method returns silently and
            // opens no window. Items without a plan skip the check.
            if (item.JobPlan != null)
                if (!JobPlanHistoryManager.IsPlanItemFirstActual(item.JobPlan))
                    return;

            var view = new RequisitionItemJobVesselClose();
            var model =
                new ViewModels.Requisitions.RequisitionItem.Job.RequisitionItemCloseByShipJobViewModel(item, requisition,
                    doingAfterItemClosed);
            view.DataContext = model;
            view.ShowDialog();
        }

        #endregion RequisitionItemJob


        #region UIEntityHelper File

        public static void FilesViewForModification_Show<TEntity>(
            UI_CheckedItemCollection<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<TEntity>> fileCheckedItemCollection, 
            long? maxLengthFileToUpload = null)
            where TEntity : IChangingEntityBase, DBServices.UsualEntity.IFile, new()
        {
            var view = new ManageFileListView();
            // All three list commands are enabled here. A null maxLengthFileToUpload is passed
            // through as is.
            view.DataContext = new ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection.ManageCheckedTFileItemCollectionOnWindowViewModel<TEntity>(fileCheckedItemCollection, isEnableAddFileCommand: true, isEnableFileListEditCommand: true, isEnableFileListRemoveMarkCommand: true, maxLengthFileToUpload: maxLengthFileToUpload);
            view.ShowDialog();
        }

        public static void FilesViewForViewing_Show<TEntity>(List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<TEntity>> fileList)
            where TEntity : IChangingEntityBase, DBServices.UsualEntity.IFile, new()
        {
            var view = new ViewFileListView();
            // Viewing passes the plain list to its view model, without the add, edit or remove
            // switches used in the modification window.
            view.DataContext = new ViewModelBaseSolutions.FlieVM.ViewTFileListOnWindowViewModel<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<TEntity>>(fileList);
            view.ShowDialog();
        }

        #endregion UIEntityHelper File

        public static void CompanySettingsView_Show(CurrentVesselStatisticViewModel vesselStatisticVM)
        {
            var view = new CompanySettingsForm();
            // The caller's statistics view model is passed to the settings view model, not a newly
            // created one.
            view.DataContext = new CompanySettingsViewModel(vesselStatisticVM);
            view.ShowDialog();
        }

        public static void SettingsForStatisticsView_Show()
        {
            var view = new SettingsForStatistics();
            view.DataContext = new SettingsForStatisticsViewModel();
            view.ShowDialog();
        }

        public static void Exchange1CView_Show()
        {
            var view = new Forms.Exchange1C.Exchange1CView();
            var viewModel = new Exchange1CViewModel();
            // Closing is subscribed before ShowDialog so the view model sees the close request. In
            // WPF a Closing handler can set Cancel to keep the window open.
            view.Closing += viewModel.Window_Closing;
            view.DataContext = viewModel;
            view.ShowDialog();
        }

        #region Jobs
        public static void CopyJobForm_Show(UI_Job job, Action onExecuted)
        {
            var view = new Forms.Fleet.VesselCatalogue.Job.JobCopyForm();
            // The load lambda captures view, so it works only on this window's catalogue. It sets
            // CurrentShip from Shared.Module before calling ReloadTree, so the tree is rebuilt for
            // that ship. GetCheckedObjects is passed as a method group, so the view model can read
            // the checked tree objects whenever it needs them.
            view.DataContext = new ViewModels.Fleet.VesselCatalogue.Job.JobCopyViewModel(job, onExecuted, load: () => { view.VesselCatalogue.CurrentShip = Shared.Module.CurrentShip; view.VesselCatalogue.ReloadTree(); }, view.VesselCatalogue.GetCheckedObjects);
            view.ShowDialog();
        }

        //Restart

        public static void RestartJobForm_Show(UI_Job job, Action<bool> onRestarted)
        {
            var view = new Forms.Fleet.VesselCatalogue.Job.Performance.RestartJobForm();
            // onRestarted takes a bool supplied by the view model; this method never calls it.
            var viewModel = new ViewModels.Fleet.VesselCatalogue.Job.Performance.RestartJobViewModel(job, onRestarted);
            view.DataContext = viewModel;
            view.ShowDialog();
        }

        //Postpone

        public static void PostponeJobForm_Show(UI_Job job, Action onPostponed)
        {
            var view = new Forms.Fleet.VesselCatalogue.Job.Performance.PostponeJobForm();
            // onPostponed is kept by the view model; nothing here calls it after the window
            // closes.
            view.DataContext = new ViewModels.Fleet.VesselCatalogue.Job.Performance.PostponeJobViewModel(job, onPostponed);
            view.ShowDialog();
        }

        public static void ExecuteJobForm_Show(UI_Job job, UI_JobPlan plan = null, Action<bool> onExecuted = null)
        {
            // Same plan guard as closing a job item: a plan that is not the first actual item
            // stops the method before any window is built. A null plan skips the check.
            if (plan != null)
                if (!JobPlanHistoryManager.IsPlanItemFirstActual(plan))
                    return;

            var view = new Forms.Fleet.VesselCatalogue.Job.Performance.ExecuteJobForm();
            // plan may still be null here, and onExecuted defaults to null; both go to the view
            // model as they are.
            view.DataContext = new ViewModels.Fleet.VesselCatalogue.Job.Performance.ExecuteJobViewModel(job, plan, onExecuted);
            view.ShowDialog();
        }

        public static void JobHistoryForm_Show(UI_Job job, DateTime? dateFrom = null, DateTime? dateTo = null, UI.Job.UI_JobHistoryRecord selectRecord = null)
        {
            var view = new Forms.Fleet.VesselCatalogue.Job.Performance.JobHistoryForm();
            // The date range and selectRecord are all optional and are passed to the view model
            // unchanged.
            view.DataContext = new ViewModels.Fleet.VesselCatalogue.Job.Performance.JobHistoryViewModel(job, dateFrom, dateTo, selectRecord);
            view.ShowDialog();
        }

        //Job History

        public static void AllJobHistoryForm_Show()
        {
            var view = new Forms.Fleet.VesselCatalogue.Job.Performance.AllJobHistoryForm();
            var viewModel = new ViewModels.Fleet.VesselCatalogue.Job.Performance.AllJobHistoryViewModel();
            view.DataContext = viewModel;
            view.ShowDialog();
        }

        //Job Planning

        public static void JobsPlanningView_Show()
        {
            var view = new Forms.Fleet.VesselCatalogue.Job.Planning.JobsPlanningView();
            // Both lambdas capture view and reach the catalogue inside the period tab. loadTree
            // sets the current ship before LoadTreeWithBaseSelection, so the tree is loaded for
            // that ship.
            var viewModel = new ViewModels.Fleet.VesselCatalogue.Job.Planning.JobsPlanningViewModel(
                    loadTree: () => { view.JobsOnPeriodTabPan.VesselCatalogue.CurrentShip = Shared.Module.CurrentShip; view.JobsOnPeriodTabPan.VesselCatalogue.LoadTreeWithBaseSelection(0); },
                    saveSelectionOnTree: () => { view.JobsOnPeriodTabPan.VesselCatalogue.SaveExpandedNodesToSettings(); }
                );
            // Node selection in the catalogue is forwarded to the period tab's view model. The
            // subscription must exist before ShowDialog, because the method does not return until
            // the window closes.
            view.JobsOnPeriodTabPan.VesselCatalogue.OnCurrentSelectNodeChanged += viewModel.JobsOnPeriodTabVM.OnSelectedNodeChanged;
            view.DataContext = viewModel;
            view.ShowDialog();
        }

        //Job all Plans

        public static void AllPlanForJobView_Show(UI_Job job, DateTime? dateTo = null)
        {
            var view = new Forms.Fleet.VesselCatalogue.Job.Planning.AllPlanForJobView();
            // dateTo is optional and goes to the view model unchanged; the job itself is required.
            var viewModel = new ViewModels.Fleet.VesselCatalogue.Job.Planning.AllPlanForJobViewModel(job, dateTo);
            view.DataContext = viewModel;
            view.ShowDialog();
        }

        #endregion Jobs

        #region Directories

        public static void SpareManufacturerCatalogsView_Show()
        {
            // список Маркировок запчастей одного производителя
            var view = new Forms.Directories.SpareManufacturerCatalogs();
            view.DataContext = new ViewModels.Directories.SpareManufacturerCatalogsViewModel();
            view.ShowDialog();
        }

        #endregion Directories

        #region Counters

        //Counters->Copy
        public static void CopyCountersView_Show(int shipId)
        {
            var view = new Forms.Fleet.VesselCatalogue.Counter.CopyCountersView();
            // shipId goes only to the copy view model; the window constructor takes no input.
            view.DataContext = new ViewModels.Fleet.VesselCatalogue.Counter.CopyCountersViewModel(shipId);
            view.ShowDialog();
        }

        public static void AverageCounterValuesForm_Show(Action _refreshAfterAverageValuesChanged = null)
        {
            var view = new Forms.Fleet.VesselCatalogue.Counter.AverageCounterValuesForm();
            // The refresh callback is optional and is kept by the view model; this method does not
            // call it after the window closes.
            view.DataContext = new ViewModels.Fleet.VesselCatalogue.Counter.AverageCounterValuesViewModel(_refreshAfterAverageValuesChanged);
            view.ShowDialog();
        }

        #endregion Counters
    }
}
