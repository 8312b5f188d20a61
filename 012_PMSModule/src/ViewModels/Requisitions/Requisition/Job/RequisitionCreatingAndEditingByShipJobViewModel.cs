/*
 * Adds or edits a job-kind requisition raised from the ship. Department, type and destination
 * lookups are loaded into collection views. The base class hooks GetTModelForAdding and
 * GetTModelForEditing build or load the requisition. Job order items and files are held in checked
 * collections, and each entry's state (CheckForAdding, CheckForDeleting, None) decides what Add
 * and Save pass to RequisitionService. The item list child view model calls back into
 * AddItemToList, DeleteItemFromList and InitializeRequistionItemList, which keep the displayed
 * order and ItemCount in step. Change detection compares the header with its empty defaults and
 * checks item and file states.
 */
using BaseLib.Services;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Job;
using PMSModule.ViewModels.Services.Requisitions;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using UI;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;

namespace PMSModule.ViewModels.Requisitions.Requisition.Job
{
    /// <summary>
    /// ViewModel для добавления и редактирования снабженческих заявок, создаваемых суперинтендантами с судна
    /// </summary>
    class RequisitionCreatingAndEditingByShipJobViewModel: RequisitionModifyBaseViewModel
    {
        #region Field & Properties

        /// <summary>
        /// Backing fields for the lookup views; the private setters raise change notifications so
        /// bound controls pick up a replaced view.
        /// </summary>
        private System.ComponentModel.ICollectionView _DepartmentList;
        private System.ComponentModel.ICollectionView _TypeList;
        private System.ComponentModel.ICollectionView _DestinationList;

        public System.ComponentModel.ICollectionView DepartmentList
        {
            get
            {
                return _DepartmentList;
            }
            private set
            {
                _DepartmentList = value;
                RaisePropertyChanged(() => DepartmentList);
            }
        }
        public System.ComponentModel.ICollectionView TypeList
        {
            get
            {
                return _TypeList;
            }
            private set
            {
                _TypeList = value;
                RaisePropertyChanged(() => TypeList);
            }
        }
        public System.ComponentModel.ICollectionView DestinationList
        {
            get
            {
                return _DestinationList;
            }
            private set
            {
                _DestinationList = value;
                RaisePropertyChanged(() => DestinationList);
            }
        }

        /// <summary>
        /// True only when ModifyTModel exists and its status is Created; setting true marks the
        /// requisition Created, setting false puts it back to Creating.
        /// </summary>
        public bool IsRequistionFormed
        {
            get => ModifyTModel != null ? ModifyTModel.Status == UIRequisitionStatus.Created : false;
            set
            {
                if (value)
                    ModifyTModel.SetStatus_Created();
                else ModifyTModel.SetStatus_Creating();
                RaisePropertyChanged(() => IsRequistionFormed);
            }
        }

        /// <summary>
        /// Reads the department view's current item; null when the view is not built or the current
        /// item is not a department.
        /// </summary>
        UI_RequisitionDepartment _selectDepartment => DepartmentList != null ? DepartmentList.CurrentItem as UI_RequisitionDepartment : null;
        /// <summary>
        /// Default department stored by SetDefaultDepartment; it is applied only when a new
        /// requisition is built in GetTModelForAdding.
        /// </summary>
        private UI_RequisitionDepartment _currentDepartment { get; set; }

        /// <summary>
        /// Replaced by GetTModelForAdding with an empty collection or by GetTModelForEditing with
        /// the loaded items; InitializeRequistionItemList does nothing useful while it is null.
        /// </summary>
        private UI_CheckedItemCollection<UI_JobOrderItem> RequisitionItems { get; set; }

        /// <summary>
        /// Today's date captured when a new requisition is built; IsRequisitionEnteringEmpty treats
        /// a PerformToDate equal to it as not entered by the user.
        /// </summary>
        private DateTime _defaultRequisitionPerformToDate { get; set; }

        #endregion Field & Properties

        #region Construct /Dispose

        /// <summary>
        /// Lookups are loaded first, then Initialize builds the child view models over the model
        /// and collections prepared through the base constructor.
        /// </summary>
        public RequisitionCreatingAndEditingByShipJobViewModel(Action<UI_Requisition> onCommitChanges)
            : base(onCommitChanges)
        {
            InitializeDirectories();
            Initialize();
        }

        public RequisitionCreatingAndEditingByShipJobViewModel(UI_Requisition requisition, Action<UI_Requisition> onCommitChanges)
            : base(requisition, onCommitChanges)
        {
            InitializeDirectories();
            Initialize();
        }

        /// <summary>
        /// The item list view model receives the model and three callbacks, so adding, deleting and
        /// refreshing items all run through this class's collection. Initialize runs again after
        /// SaveAndReloadRequisition so both child view models bind to the reloaded collections.
        /// </summary>
        private void Initialize()
        {
            RequisitionItemListJobVM = new RequisitionItemListJobViewModel(ModifyTModel, AddItemToList, DeleteItemFromList, InitializeRequistionItemList);
            InitializeRequistionItemList();

            // The file manager wraps RequisitionFiles directly and limits upload size with
            // ModuleSettings.MaxLengthFileToUploadForRequisition.
            FileListManagedVM = new ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection.ManageCheckedTFileItemCollectionViewModel<DBServices.PMS.Requisition.PMS_RequisitionFileInfo>(RequisitionFiles
                , true, true, true, ModuleSettings.MaxLengthFileToUploadForRequisition);
        }


        private void InitializeDirectories()
        {
            DepartmentList_Initialize();
            TypeList_Initialize();
            DestinationList_Initialize();
        }

        /// <summary>
        /// Осуществляет подгрузку и инициализацию справочника департаментов
        /// </summary>
        private void DepartmentList_Initialize()
        {
            // Departments use GetAll, while type and destination use a different service call,
            // GetAll_Items_WithNonSelectItem.
            DepartmentList = new System.Windows.Data.ListCollectionView(new RequisitionDepartmentService().GetAll());
        }

        /// <summary>
        /// Осуществляет подгрузку и инициализацию справочника типа заявки
        /// </summary>
        private void TypeList_Initialize()
        {
            TypeList = new System.Windows.Data.ListCollectionView(new RequisitionTypeService().GetAll_Items_WithNonSelectItem());
        }

        /// <summary>
        /// Осуществляет подгрузку и инициализацию справочника назначения заявки
        /// </summary>
        private void DestinationList_Initialize()
        {
            DestinationList = new System.Windows.Data.ListCollectionView(new RequisitionDestinationService().GetAll_Items_WithNonSelectItem());
        }

        /// <summary>
        /// Задевает департамент по умолчанию для сохранения
        /// </summary>
        /// <param name="department"></param>
        public void SetDefaultDepartment(UI_RequisitionDepartment department)
        {
            // Only stores the department; it takes effect the next time GetTModelForAdding runs.
            _currentDepartment = department;
        }

        #endregion Construct /Dispose

        #region Methods

        protected override UI_Requisition GetTModelForAdding()
        {
            // A new job requisition for the current ship starts in Creating status.
            var result = new UI_Requisition(DBServices.PMS.Requisition.RequisitionKind.Job, CurrentShipManager.CurrentShip);
            result.SetStatus_Creating();
            // The date passed to SetDate is also kept as the default, so an untouched date does
            // not count as user input. Date itself receives the current time including the clock
            // part.
            _defaultRequisitionPerformToDate = DateTime.Today.Date;
            result.SetDate(_defaultRequisitionPerformToDate);
            result.Date = DateTime.Now;

            if (_currentDepartment != null)
                result.IdRequisitionDepartment = _currentDepartment.Id;

            // Fresh empty collections, so every item or file added afterwards carries the
            // CheckForAdding state.
            RequisitionItems = new UI_CheckedItemCollection<UI_JobOrderItem>();
            RequisitionFiles = new UI_CheckedItemCollection<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_RequisitionFileInfo>>();

            return result;
        }

        protected override UI_Requisition GetTModelForEditing()
        {
            // Reloads the requisition by the source id together with its job items and files, and
            // wraps both lists in checked collections that Save later splits by state.
            var result = new RequisitionService().GetByIdWithItemsForEditByShip(_sourceRequisition.Id);
            RequisitionItems = new UI_CheckedItemCollection<UI_JobOrderItem>(result.ItemsJob);
            RequisitionFiles = new UI_CheckedItemCollection<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_RequisitionFileInfo>>(result.Files);

            return result;
        }

        protected override bool Add(UI_Requisition obj)
        {
            // When adding, only CheckForAdding entries are gathered. Per-item files are paired
            // with their item, and items with no file collection or no new files are skipped.
            // Example: items A with 2 new files, B with a null collection and C with 0 new files
            // give one pair, (A, 2 files).
            List<UI_JobOrderItem> jobItems = RequisitionItems.GetItemsByState(UI_CheckedState.CheckForAdding);
            List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_RequisitionFileInfo>> fileItemsRequisition = RequisitionFiles.GetItemsByState(UI_CheckedState.CheckForAdding);
            List<KeyValuePair<UI_JobOrderItem, List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_JobOrderItemFileInfo>>>> fileItemsSMPlan = jobItems
                .Where(i => i.FileCheckedItemCollection != null).Where(i => i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding).Count > 0)
                .Select(i => new KeyValuePair<UI_JobOrderItem, List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_JobOrderItemFileInfo>>>(i, i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding)))
                .ToList();

            return new RequisitionService().AddWithItemsJobFiles(obj, jobItems, fileItemsRequisition, fileItemsSMPlan);
        }

        protected override bool Save(UI_Requisition obj, out bool changesHaveBeenMade)
        {
            // Every item in None state is sent as updated, changed or not; items marked for
            // deleting contribute no file changes.
            List<UI_JobOrderItem> createdItems = RequisitionItems.GetItemsByState(UI_CheckedState.CheckForAdding);
            List<UI_JobOrderItem> deletedItems = RequisitionItems.GetItemsByState(UI_CheckedState.CheckForDeleting);
            List<UI_JobOrderItem> updatedItems = RequisitionItems.GetItemsByState(UI_CheckedState.None);

            List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_RequisitionFileInfo>> createdFileItemsRequisition = RequisitionFiles.GetItemsByState(UI_CheckedState.CheckForAdding);
            List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_RequisitionFileInfo>> deletedFileItemsRequisition = RequisitionFiles.GetItemsByState(UI_CheckedState.CheckForDeleting);

            //sm file item to delete
            List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_JobOrderItemFileInfo>> deletedFileItemsSMPlan =
                          RequisitionItems.GetItemsByState(UI_CheckedState.None).Where(i => i.FileCheckedItemCollection != null)
                                .SelectMany(i => i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForDeleting)).ToList();

            //sm file item to create - file item by created item and item by updated
            var jobItemsWithCreatedFiles = RequisitionItems.GetItemsByState(UI_CheckedState.None).Concat(createdItems);

            List<KeyValuePair<UI_JobOrderItem, List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_JobOrderItemFileInfo>>>> createdFileItemsSMPlan = jobItemsWithCreatedFiles
                .Where(i => i.FileCheckedItemCollection != null).Where(i => i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding).Count > 0)
                .Select(i => new KeyValuePair<UI_JobOrderItem, List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_JobOrderItemFileInfo>>>(i, i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding))).ToList();



            // changesHaveBeenMade is filled by the service call.
            return new RequisitionService().SaveJob(obj, createdItems, deletedItems, updatedItems,
                createdFileItemsRequisition, deletedFileItemsRequisition, createdFileItemsSMPlan, deletedFileItemsSMPlan, out changesHaveBeenMade);
        }

        /// <summary>
        /// A new requisition counts as changed when any header field differs from its empty
        /// default, or when any item or file has a non-None state or modified properties; any added
        /// item is CheckForAdding, so it alone makes this true.
        /// </summary>
        protected override bool WasAddingTModelChanged()
        {
            if (!IsRequisitionEnteringEmpty())
                return true;

            if (RequisitionItems.Any(i => i.State != UI_CheckedState.None || i.ItemObject.WasPropertiesValuesChanged))
                return true;

            if (RequisitionFiles.Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged))
                return true;

            return false;
        }

        /// <summary>
        /// Checks run from cheapest to most specific: the base comparison first, then items
        /// including their job plan, then requisition files, then the files of existing items.
        /// Files of new items are not inspected separately because the new item's own state already
        /// returns true.
        /// </summary>
        protected override bool WasEdittingTModelChanged()
        {
            if (base.WasEdittingTModelChanged())
                return true;

            if (RequisitionItems.Any(f => (f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged) || f.ItemObject.JobPlan.WasPropertiesValuesChanged))
                return true;
            if (RequisitionFiles.Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged))
                return true;

            if (RequisitionItems.Where(i => i.State == UI_CheckedState.None && i.ItemObject.FileCheckedItemCollection != null).SelectMany(f => f.ItemObject.FileCheckedItemCollection)
                .Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged))
                return true;
            return false;
        }

        /// <summary>
        /// Returns true only when every condition holds. A department id of 0 or less counts as not
        /// chosen, and a PerformToDate that is null or equal to the captured default counts as
        /// untouched. Example: ticking only IsUrgent makes this false.
        /// </summary>
        public bool IsRequisitionEnteringEmpty()
        {
            if (string.IsNullOrEmpty(ModifyTModel.Description)
              && ModifyTModel.IdRequisitionDepartment <= 0
              && !ModifyTModel.IdRequisitionType.HasValue
              && !ModifyTModel.IdRequisitionDestination.HasValue
              && !ModifyTModel.IsUrgent
              && (!ModifyTModel.PerformToDate.HasValue || DateTime.Compare(ModifyTModel.PerformToDate.Value, _defaultRequisitionPerformToDate) == 0)
              && string.IsNullOrEmpty(ModifyTModel.Port))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when validation fails, otherwise whether there is anything to save, so the
        /// caller can tell an invalid entry from one with no changes.
        /// </summary>
        public override bool? IsRequisitionRequiredSaving()
        {
            IsFocusedToFinishEnter = true;

            if (!Validate())
                return null;

            return Action == ActionMode.Adding ? WasAddingTModelChanged() : WasEdittingTModelChanged();
        }

        /// <summary>
        /// Adds or saves according to the current mode and returns false at once on failure,
        /// leaving the view model state as it was.
        /// </summary>
        public override bool SaveAndReloadRequisition()
        {
            if (Action == ActionMode.Adding)
            {
                if (!AddModifyTModel())
                    return false;
            }
            else
            {
                if (!SaveModifyTModel())
                    return false;
            }

            // The saved model becomes the source, so later edits reload by its id.
            _sourceRequisition = ModifyTModel;

            Initialize_ActionEdit();
            // Initialize follows Initialize_ActionEdit so the item list and file manager are
            // rebuilt over whatever collections that call leaves in place.
            Initialize();

            return true;
        }

        #endregion Methods

        #region Requisition Item List

        /// <summary>
        /// Shows existing items ordered by SortId, followed by new items in the order they were
        /// added; items marked for deleting are left out. Example: existing SortIds 2 and 1 plus
        /// one new item give [1, 2, new].
        /// </summary>
        private void InitializeRequistionItemList(UI_JobOrderItem selectItem = null)
        {
            if (RequisitionItemListJobVM != null && RequisitionItems != null)
            {
                List<UI_JobOrderItem> actualItems = RequisitionItems.Where(i => i.State == UI_CheckedState.None).OrderBy(i => i.ItemObject.SortId).Select(i => i.ItemObject).ToList();
                List<UI_JobOrderItem> addedItems = RequisitionItems.Where(i => i.State == UI_CheckedState.CheckForAdding).OrderBy(i => i.AddingIndexNum).Select(i => i.ItemObject).ToList();

                actualItems.AddRange(addedItems);
                RequisitionItemListJobVM.ItemList_Initialize(actualItems, selectItem, false);

                // For a selected item with a job, the plan date is kept equal to the item's
                // PerformToDate, which AddItemToList sets.
                if (selectItem != null && selectItem.Job != null)
                {
                    if (DateTime.Compare(selectItem.JobPlan.PlanDate, selectItem.PerformToDate.Value) != 0)
                        selectItem.JobPlan.PlanDate = selectItem.PerformToDate.Value;
                }

                // ItemCount counts only displayed items. When it drops to 0, a formed requisition
                // is returned to Creating status.
                ModifyTModel.ItemCount = actualItems.Count;

                if (ModifyTModel.ItemCount == 0 && IsRequistionFormed)
                    IsRequistionFormed = false;
            }
            else
                ModifyTModel.ItemCount = 0;
        }

        /// <summary>
        /// Builds the job plan through JobPlanHistoryManager. The plan date is raised to the
        /// requisition's PerformToDate when earlier, never lowered. Example: plan on the 10th and
        /// perform-to on the 15th gives the 15th, while a plan on the 20th stays on the 20th. The
        /// item's PerformToDate then mirrors the plan date.
        /// </summary>
        private void AddItemToList(UI_JobOrderItem item)
        {
            UIEntities.UI_Job uiJob = new UIEntities.UI_Job(item.Job);

            UIEntities.UI_JobPlan jobPlan = JobPlanHistoryManager.PrepareJobPlan(uiJob, false);
            if (ModifyTModel.PerformToDate.HasValue && jobPlan.PlanDate < ModifyTModel.PerformToDate.Value)
                jobPlan.PlanDate = ModifyTModel.PerformToDate.Value;
            item.PerformToDate = jobPlan.PlanDate;
            item.JobPlan = jobPlan;

            RequisitionItems.AddChecked(item);
        }
        private void DeleteItemFromList(UI_JobOrderItem item)
        {
            // The list is rebuilt only when Delete reports that the item was removed or marked.
            if (RequisitionItems.Delete(item))
                InitializeRequistionItemList();
        }

        #endregion Requistion Item List
    }
}
