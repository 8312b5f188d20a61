/*
 * Drives the window that adds or edits a voyage of the current ship together with its periods, end
 * port and fuel-type settings. Each constructor wires the commit callback, loads the ship's fuel
 * types, runs the add or edit setup and then InitializeViewModel, which builds the port picker and
 * the period list view model. Period changes are tracked in a checked-item collection, and each
 * rebuild of the sorted live periods sets the voyage's first and last period and its total
 * distance. Change detection, validation, Add and Save all read that collection by state, and the
 * report command may save and reload the voyage in edit mode first.
 */
using BaseLib;
using BaseLib.Services;
using MVVMHelper.Controls.ComboBox;
using Microsoft.Practices.Prism.Commands;
using MRVModule.UI.Directories;
using MRVModule.UI.VoyageManagement;
using MRVModule.ViewModels.Services;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using UI;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;
using Properties = MRVModule.Properties;

namespace MRVModule.ViewModels.VoyageManagement
{
    internal class VoyageModifyViewModel : ModifyOnWindowTEntityViewModel<UI_Voyage>
    {
        #region Fields ============================================================================

        VoyagePeriodListViewModel _VoyagePeriodListVM;
        /// <summary>
        /// Created only outside the company module, so it stays null there; the close and reopen
        /// handling reads it without a null check.
        /// </summary>
        FilteredComboBoxViewModel<UI_Port> _PortEndInputVM;

        UI_Voyage _SourceVoyage;
        /// <summary>
        /// Active ports only; stays null in the company module and is passed as such to the period
        /// list view model.
        /// </summary>
        List<UI_Port> _PortList;
        List<UI_FuelType> _FuelTypeList;
        /// <summary>
        /// Set only in GetTModelForAdding, so it stays 0 in edit mode; IsVoyageEnteringEmpty uses
        /// it so an untouched suggested number does not count as user input.
        /// </summary>
        int _AutoGenerateVoyageNumber; //Current auto number max +1
        #endregion

        #region Constructors ======================================================================

        public VoyageModifyViewModel(Action<UI_Voyage> onCommitChanges) : base()
        {
            // The callback is optional; a null onCommitChanges simply makes the commit a no-op
            // here.
            OnModifyCommandExecute += v =>
            {
                if (onCommitChanges != null) onCommitChanges(v);
            };
            // Fuel types must be loaded before the edit setup, because GetTModelForEditing builds
            // each period's fuel-type construction list from _FuelTypeList.
            FuelTypeList_Initialize();
            this.Initialize_ActionAdd();
            // Runs after the action setup because it reads ModifyTModel and the checked-item
            // collection that the model getters create.
            InitializeViewModel();
        }

        public VoyageModifyViewModel(UI_Voyage voyage, Action<UI_Voyage> onCommitChanges)
            : base()
        {
            _SourceVoyage = voyage;
            OnModifyCommandExecute += v =>
            {
                if (onCommitChanges != null) onCommitChanges(v);
            };
            FuelTypeList_Initialize();
            this.Initialize_ActionEdit();
            InitializeViewModel();
        }

        #endregion

        #region Properties ========================================================================

        //CommandReturn
        public DelegateCommand VoyageRepotrShowCommand { get; private set; }

        //PointView (VM)
        public VoyagePeriodListViewModel VoyagePeriodListVM
        {
            get
            { return _VoyagePeriodListVM; }
            set
            {
                _VoyagePeriodListVM = value;
                RaisePropertyChanged(() => VoyagePeriodListVM);
            }
        }
        public FilteredComboBoxViewModel<UI_Port> PortEndInputVM
        {
            get
            { return _PortEndInputVM; }
            set
            {
                _PortEndInputVM = value;
                RaisePropertyChanged(() => PortEndInputVM);
            }
        }

        //PointView
        public bool IsVoyageClose
        {
            get { return ModifyTModel == null? false: ModifyTModel.IsClose; }
            // Change notification is raised even when the value did not change, and
            // IsPortEndEditable is notified too because it depends on this flag.
            set
            {
                if (ModifyTModel != null && ModifyTModel.IsClose != value)
                {
                    ModifyTModel.IsClose = value;
                    // Called only on a real change of IsClose, after the model already holds the
                    // new value, so the handler sees the updated state.
                    OnIsVoyageCloseChanged();
                }
                RaisePropertyChanged(() => IsVoyageClose);
                RaisePropertyChanged(() => IsPortEndEditable);
            }
        }

        public bool IsCompanyModule { get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; } }
        /// <summary>
        /// End port is read-only in the company module and for closed voyages.
        /// </summary>
        public bool IsPortEndEditable { get { return !IsCompanyModule && !IsVoyageClose; } }

        /// <summary>
        /// Holds one view model per period, each with a checked state: None for stored and
        /// untouched, CheckForAdding for new, CheckForDeleting for removed. Every query below
        /// treats None plus CheckForAdding as the live periods. It is null until GetTModelForAdding
        /// or GetTModelForEditing runs.
        /// </summary>
        UI_CheckedItemCollection<VoyagePeriodWithRequirementsViewModel> _VoyagePeriodCheckedItems { get; set; }
        #endregion

        #region Methods ===========================================================================

        void InitializeViewModel()
        {
            VoyageRepotrShowCommand = new DelegateCommand(OnVoyageRepotrShowCommand_Execute);
            if (!IsCompanyModule) PortList_Initialize();

            // The list view model gets callbacks into this class for adding, deleting and
            // re-sorting periods, so period edits flow back into _VoyagePeriodCheckedItems.
            VoyagePeriodListVM = new VoyagePeriodListViewModel(this.ModifyTModel, _FuelTypeList,
                AddPeriodToList, DeletePeriodFromList, InitializePeriodList, _PortList);

            InitializePeriodList();

        }

        void InitializePeriodList(UI_VoyagePeriod selectPeriod = null)
        {
            // Guards the first call from the list view model setup and any call made before the
            // collection exists.
            if (VoyagePeriodListVM == null || _VoyagePeriodCheckedItems == null) return;

            var itemSort = GetVoyagePeriodSorted();
            // Requirement info is filled on the sorted list, so each period is judged in its final
            // order before the list is shown.
            VoyagePeriodWithRequirementsViewModel.FillInRequirementInfoForPeriodList(itemSort);
            VoyagePeriodListVM.PeriodList_Initialize(itemSort, selectPeriod);
            // Done last so the voyage's start period, end period and distance always match the
            // order just displayed.
            DefinePeriodsStartAndEnd(itemSort);

        }
        void PortList_Initialize()
        {
            _PortList = new PortService().GetAll(isOnlyActive: true);

            var portAll = new List<UI_Port>(_PortList);

            // Only active ports are offered, so an inactive port already stored on the voyage is
            // added at the top to keep it visible and selectable.
            if (this.ModifyTModel.PortEnd != null && !this.ModifyTModel.PortEnd.IsActive)
                portAll.Insert(0, this.ModifyTModel.PortEnd);

            PortEndInputVM = new FilteredComboBoxViewModel<UI_Port>(
                portAll, () => new UI_Port().Name, null, true);

            // Subscribed before DefinePorts so that setting the initial selection or text also
            // writes back through the handler.
            PortEndInputVM.TextChanged += PortEndInputVM_TextChanged;

            DefinePorts();
        }

        void DefinePorts()
        {
            // A chosen port wins over free text; text is restored only when no port entity is set.
            if (this.ModifyTModel.PortEnd != null)
                PortEndInputVM.SetSelectedItem(this.ModifyTModel.PortEnd);
            else if (!string.IsNullOrEmpty(this.ModifyTModel.PortEndOther))
                PortEndInputVM.TextKeyboardInput = this.ModifyTModel.PortEndOther;

        }

        /// <summary>
        /// Copies both the picked port and the typed text back to the voyage; the inequality checks
        /// avoid assigning unchanged values.
        /// </summary>
        void PortEndInputVM_TextChanged()
        {
            if (this.ModifyTModel.PortEnd != PortEndInputVM.SelectedItem)
                this.ModifyTModel.PortEnd = PortEndInputVM.SelectedItem;
            if (this.ModifyTModel.PortEndOther != PortEndInputVM.TextKeyboardInput)
                this.ModifyTModel.PortEndOther = PortEndInputVM.TextKeyboardInput;
        }

        void FuelTypeList_Initialize()
        {
            _FuelTypeList = new FuelTypeService().GetAssignedToCurrentShip();
        }

        void AddPeriodToList(UI_VoyagePeriod period)
        {
            // Wraps the new period with the voyage so its requirement status can be computed;
            // unlike deletion, no re-sort is triggered here.
            _VoyagePeriodCheckedItems.AddChecked(new VoyagePeriodWithRequirementsViewModel(period, this.ModifyTModel));
        }

        void DeletePeriodFromList(VoyagePeriodWithRequirementsViewModel period)
        {
            // Re-sorts only when the collection reports that it actually removed or marked the
            // item.
            if (_VoyagePeriodCheckedItems.Delete(period))
            {
                InitializePeriodList();
            }
        }

        void DefinePeriodsStartAndEnd(List<VoyagePeriodWithRequirementsViewModel> sortPeriodList)
        {
            // On an empty list both ends become null and Distance becomes 0, since Sum over no
            // items yields zero.
            this.ModifyTModel.PeriodStart = sortPeriodList.Select(i => i.Period).FirstOrDefault();
            this.ModifyTModel.PeriodEnd = sortPeriodList.Select(i => i.Period).LastOrDefault();
            this.ModifyTModel.Distance = sortPeriodList.Sum(i => i.Period.Distance);
        }

        List<VoyagePeriodWithRequirementsViewModel> GetVoyagePeriodSorted()
        {
            // Periods marked for deletion are left out. Ties on start time put periods with an end
            // before open-ended ones: for two periods starting at 08:00, one ending 12:00 and one
            // with no end, the ended one comes first because false sorts before true.
            var itemSort = _VoyagePeriodCheckedItems//Untouched + Added 
                .Where(i => i.State == UI_CheckedState.None || i.State == UI_CheckedState.CheckForAdding)
                .OrderBy(i => i.ItemObject.Period.DateTimeStart)
                .ThenBy(i => !i.ItemObject.Period.DateTimeEnd.HasValue) //When on period End DateTime is null
                .ThenBy(i => i.ItemObject.Period.DateTimeEnd);

            // Company data breaks remaining ties by the outer id; ship data uses the adding index
            // and then Id so newly added periods land after stored ones with equal times.
            if (IsCompanyModule)
                itemSort = itemSort.ThenBy(i => i.ItemObject.Period.IDOuter);
            else
                itemSort = itemSort.ThenBy(i => i.AddingIndexNum).ThenBy(i => i.ItemObject.Period.Id);//New Add period is moved in bottom

            return itemSort.Select(i => i.ItemObject).ToList();
        }

        protected override UI_Voyage GetTModelForAdding()
        {
            var voyage = new UI_Voyage();

            voyage.IdShip = CurrentShipManager.CurrentShip.ID;

            // Suggests the next free number, e.g. a highest stored number of 41 gives 42.
            _AutoGenerateVoyageNumber = VoyageService.GetMaxNumber() + 1;
            voyage.Number = _AutoGenerateVoyageNumber;

            //VoyagePeriod
            _VoyagePeriodCheckedItems = new UI_CheckedItemCollection<VoyagePeriodWithRequirementsViewModel>();

            return voyage;
        }
        protected override UI_Voyage GetTModelForEditing()
        {
            var voyage = VoyageService.GetByIdWithPeriodsForEdit(id: _SourceVoyage.Id);

            var list = new List<VoyagePeriodWithRequirementsViewModel>();
            VoyagePeriodWithRequirementsViewModel itemInp = null;

            // Periods are processed by start time, and each gets its fuel-type construction list
            // generated before being wrapped with the voyage.
            foreach (var p in voyage.Periods.OrderBy(i => i.DateTimeStart))
            {
                //FuelType
                p.PeriodFuelTypeConstructionListGenerate(_FuelTypeList);

                itemInp = new VoyagePeriodWithRequirementsViewModel(period: p, voyage: voyage);
                list.Add(itemInp);
            }

            // All loaded periods enter the collection as the initial, untouched items.
            _VoyagePeriodCheckedItems = new UI_CheckedItemCollection<VoyagePeriodWithRequirementsViewModel>(list);

            return voyage;
        }

        protected override bool WasAddingTModelChanged()
        {
            // A new voyage counts as changed if any header field was entered, or, when the header
            // is still empty, if at least one period was added.
            if (IsVoyageEnteringEmpty())
            {
                if (_VoyagePeriodCheckedItems.Any(i => i.State == UI_CheckedState.CheckForAdding))
                    return true;
            }
            else
                return true;

            return false;
        }

        protected override bool WasEdittingTModelChanged()
        {
            // Checks the voyage fields first, then any period added, deleted or edited, then
            // fuel-type construction changes on untouched periods.
            if (base.WasEdittingTModelChanged())
                return true;

            //Voyage period item
            if (_VoyagePeriodCheckedItems.Any(i => i.State != UI_CheckedState.None || i.ItemObject.Period.WasPropertiesValuesChanged))
                return true;

            //FuelType Construction
            if (_VoyagePeriodCheckedItems.Where(i => i.State == UI_CheckedState.None
                && i.ItemObject.Period.PeriodFuelTypeConstructionList != null)
                .SelectMany(f => f.ItemObject.Period.PeriodFuelTypeConstructionList)
                .Any(f => f.State != UI_CheckedState.None || f.WasPropertiesValuesChanged))
                return true;

            return false;
        }

        public bool IsVoyageEnteringEmpty()
        {
            // Empty means no end port or typed port, no descriptions, not closed, and a number of
            // 0 or the suggested value; typing 42 when 42 was suggested still counts as empty.
            return !ModifyTModel.IdPortEnd.HasValue && string.IsNullOrEmpty(ModifyTModel.PortEndOther)
                && string.IsNullOrEmpty(ModifyTModel.Description_Ship)  //Comment...
                && string.IsNullOrEmpty(ModifyTModel.Description_Company)  //Comment...
                && !ModifyTModel.IsClose
                && (ModifyTModel.Number == 0 || ModifyTModel.Number == _AutoGenerateVoyageNumber);
        }

        protected override bool Add(UI_Voyage obj)
        {
            // Only new periods are sent; each period that has new fuel-type constructions is
            // paired with just those constructions.
            var elementAdd = _VoyagePeriodCheckedItems.GetItemsByState(UI_CheckedState.CheckForAdding).Select(i => i.Period).ToList();
            var elementAddFuelTypeConstruction = elementAdd.Where(i => i.PeriodFuelTypeConstructionList != null)
                .Where(i => i.PeriodFuelTypeConstructionList.Any(t => t.State== UI_CheckedState.CheckForAdding))
                .Select(i => new KeyValuePair<UI_VoyagePeriod, List<UI_FuelTypeVoyagePeriod>>
                   (i, i.PeriodFuelTypeConstructionList.Where(t => t.State == UI_CheckedState.CheckForAdding).ToList<UI_FuelTypeVoyagePeriod>()))
                .ToList();

            return new VoyageService().AddWithPeriods(obj, elementAdd, elementAddFuelTypeConstruction);
        }

        protected override bool Save(UI_Voyage obj, out bool changesHaveBeenMade)
        {
            #region Voyage period (items Lists)
            // Added and deleted periods are sent separately so the service can insert and remove
            // them.
            var elementAdd = _VoyagePeriodCheckedItems.GetItemsByState(UI_CheckedState.CheckForAdding).Select(i => i.Period).ToList();
            var elementDelete = _VoyagePeriodCheckedItems.GetItemsByState(UI_CheckedState.CheckForDeleting).Select(i => i.Period).ToList();

            //FuelTypeConstruction Add/Delete
            var elementAndDeleteFuelTypeConstruction = _VoyagePeriodCheckedItems
                .GetItemsByState(UI_CheckedState.None).Where(i => i.Period.PeriodFuelTypeConstructionList != null)
                .SelectMany(i => i.Period.PeriodFuelTypeConstructionList.Where(t => t.State == UI_CheckedState.CheckForDeleting)).ToList<UI_FuelTypeVoyagePeriod>();

            // New fuel-type constructions can belong to untouched or to newly added periods, so
            // both sets are searched and each period is paired with its new constructions.
            var elementWillModifed = _VoyagePeriodCheckedItems.GetItemsByState(UI_CheckedState.None).Select(i => i.Period).ToList().Concat(elementAdd).ToList();
            var elementAddFuelTypeConstruction = elementWillModifed.Where(i => i.PeriodFuelTypeConstructionList != null)
                .Where(i => i.PeriodFuelTypeConstructionList.Count(t => t.State == UI_CheckedState.CheckForAdding)>0)
                .Select(i => new KeyValuePair<UI_VoyagePeriod, List<UI_FuelTypeVoyagePeriod>>
                (i, i.PeriodFuelTypeConstructionList.Where(t => t.State == UI_CheckedState.CheckForAdding).ToList<UI_FuelTypeVoyagePeriod>()))
                .ToList();
            #endregion

            return new VoyageService().Save(obj,
                elementAdd,
                elementDelete,
                elementAddFuelTypeConstruction,
                elementAndDeleteFuelTypeConstruction,
                out changesHaveBeenMade);
        }

        void OnIsVoyageCloseChanged()
        {
            // On closing, the end port is cleared: the selection if one is set, otherwise the
            // typed text.
            if (IsVoyageClose && _VoyagePeriodCheckedItems != null)
            {

                if (PortEndInputVM.SelectedItem != null)
                    PortEndInputVM.SetSelectedItem(null);
                else if (PortEndInputVM.TextKeyboardInput != null)
                    PortEndInputVM.TextKeyboardInput = null;
            }
            else
            {
                if (ModifyTModel.PeriodEnd != null)
                {
                    // On reopening, the end port is taken from the last period. For an AtPort period
                    // its start port is used; otherwise its end port is used.
                    if (ModifyTModel.PeriodEnd.PeriodType == DBServices.MRV.MRV_PeriodType.AtPort)
                    {
                        if (ModifyTModel.PeriodEnd.PortStart != null)
                            PortEndInputVM.SetSelectedItem(ModifyTModel.PeriodEnd.PortStart);
                        else if (ModifyTModel.PeriodEnd.PortStartOther != null)
                            PortEndInputVM.TextKeyboardInput = ModifyTModel.PeriodEnd.PortStartOther;
                    }
                    else
                    {
                        if (ModifyTModel.PeriodEnd.PortEnd != null)
                            PortEndInputVM.SetSelectedItem(ModifyTModel.PeriodEnd.PortEnd);
                        else if (ModifyTModel.PeriodEnd.PortEndOther != null)
                            PortEndInputVM.TextKeyboardInput = ModifyTModel.PeriodEnd.PortEndOther;
                    }
                }
            }
            if (_VoyagePeriodCheckedItems != null)
            {
                // The last live period by start time is refreshed so its requirement status
                // reflects the new open or closed state.
                var item = _VoyagePeriodCheckedItems.Where(i => i.State == UI_CheckedState.None || i.State == UI_CheckedState.CheckForAdding)
                .Select(i => i.ItemObject).OrderBy(i => i.Period.DateTimeStart).LastOrDefault();

                //RefreshAllPeriodInformations for display Requirements list in status
                if (item != null)
                    item.Refresh();
            }
        }

        protected override bool IsValid(UI_Voyage obj, out string errorMsg)
        {
            bool ret = base.IsValid(obj, out errorMsg);

            // The company module skips the number-uniqueness and period-requirement checks.
            if (ret && !IsCompanyModule)
            {
                if (VoyageService.IsExistVoyageWithSameNumber(obj))
                {
                    errorMsg = string.Format(Properties.ResourcesMsg.mErNotUniqueVoyageNum, obj.Number);
                    // Moves focus back to the start of the form so the duplicate number can be
                    // corrected.
                    IsFocusedToStartModify = true;

                    ret = false;
                }

                if (_VoyagePeriodCheckedItems.Where(i => i.State == UI_CheckedState.None || i.State == UI_CheckedState.CheckForAdding)
                    .Any(i => i.ItemObject.IsNotMeetRequirements))
                {
                    // If both checks fail, this message replaces the duplicate-number message.
                    errorMsg = Properties.ResourcesMsg.mErVoyageIncorrect;
                    ret = false;
                }
            }

            return ret;
        }


        void OnVoyageRepotrShowCommand_Execute()
        {
            // The report needs at least one live period flagged as MRV; otherwise the user is
            // informed and nothing opens.
            var isMRV = _VoyagePeriodCheckedItems.Where(i => i.State == UI_CheckedState.None || i.State == UI_CheckedState.CheckForAdding)
                .Any(i => i.ItemObject.Period.IsMRV);
            if (!isMRV)
            {
                UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mInfoVoyageHasNotMRVPeriod);
                return;
            }

            if (PrepareVoyageToReport())
                ViewCreator.ReportVoyageEmissionCO2Form_Show(this.ModifyTModel);
        }

        bool PrepareVoyageToReport()
        {
            // Unchanged voyages go straight to the report; changed ones need the user to confirm
            // saving, and declining cancels the report.
            var requiredSaving = IsVoyageRequiredSaving();
            if (!requiredSaving.HasValue)
                return false;
            if (!requiredSaving.Value)
                return true;

            if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmSaveVoyage) == MessageBoxResult.Yes)
                return SaveAndReloadVoyage();

            return false;
        }

        bool? IsVoyageRequiredSaving()
        {
            // Set before the change check so the form finishes pending input first.
            IsFocusedToFinishEnter = true;
            return this.Action == ActionMode.Add ? WasAddingTModelChanged() : WasEdittingTModelChanged();
        }

        bool SaveAndReloadVoyage()
        {
            if (this.Action == ActionMode.Add)
            {
                // A failed add or save stops here and the report is not shown.
                if (!AddModifyTModel()) return false;
            }
            else if (!SaveModifyTModel())
                return false;

            // After a successful save the stored voyage becomes the source and the view model
            // reloads in edit mode, so later checks and the report work on the saved data.
            _SourceVoyage = this.ModifyTModel;
            this.Initialize_ActionEdit();
            InitializeViewModel();

            return true;
        }
        #endregion
    }
}
