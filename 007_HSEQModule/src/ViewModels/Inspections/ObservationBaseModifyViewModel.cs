/*
 * Lets the user add or edit one finding of an inspection, validate it and save it with its
 * attached files. Each constructor records the fleet flag, the inspection and the commit handler,
 * then builds the lookup lists, then starts the add or edit action. Editing reloads the finding
 * with its files from ObservationService and wraps the files in a checked collection. That
 * collection's item states then drive both change detection and which files are saved or removed.
 * Subclasses supply the add path and the file manager, and set the IsLimited and
 * IsResponsibleShipEdited flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using BaseLib;
using DBServices.HSEQ;
using EQUIPAGEModule.ViewModels.Services;
using HSEQModule.UI;
using HSEQModule.ViewModels.Services;
using UI;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using ViewModelBaseSolutions.UIEntityHelper.Rank;

namespace HSEQModule.ViewModels.Inspections
{
    internal abstract partial class ObservationBaseModifyViewModel : ModifyOnWindowTEntityViewModel<UI_Observation>, IDataErrorInfo
    {
        #region Fields
        /// <summary>
        /// Set only by the edit constructor; GetTModelForEditing reloads the finding by its Id.
        /// </summary>
        protected UI_Observation _SourceObservation;
        protected UI_Inspection _SourceInspection;
        private ICollectionView _ResponsibleAtShipList;
        /// <summary>
        /// Backs the close checkbox; ClosedDate itself lives on ModifyTModel.
        /// </summary>
        private bool _SetCloseDate;
        private ManageCheckedTFileItemCollectionViewModel<HSEQ_ObservationFileInfo> _FileListManagedVM;
        private UI_CheckedItemCollection<UI_FileItem<HSEQ_ObservationFileInfo>> _ObservationFiles;
        #endregion Fields

        #region Properties

        public bool IsForFleet { get; private set; }
        public ICollectionView ResponsibleAtShipList
        {
            get { return _ResponsibleAtShipList; }
            private set
            {
                _ResponsibleAtShipList = value;
                RaisePropertyChanged(() => ResponsibleAtShipList);
            }
        }

        /// <summary>
        /// Label text for the comment field: the company wording when the finding is for the fleet,
        /// the plain wording otherwise.
        /// </summary>
        public string CompanyComment
        {
            get { return IsForFleet ? Properties.Resources.txtCompanyComment : Properties.Resources.txtComment; }
        }

        public string ResponsibleComment
        {
            get { return IsForFleet ? Properties.Resources.txtResponsibleAtCompany : Properties.Resources.txtResponsible; }
        }

        public string ResponsibleOnShipName
        {
            // Null when no ship rank is chosen, so the view can show an empty name.
            get { return ModifyTModel.ResponsibleShipRank != null ? ModifyTModel.ResponsibleShipRank.Name : null; }
        }

        public bool SetCloseDate
        {
            get { return _SetCloseDate; }
            // Ticking the box puts today's date in ClosedDate and unticking it clears the date, so
            // the date is never left set with the box clear. The validator on ClosedDate then
            // checks the box and the date together.
            set
            {
                _SetCloseDate = value;
                RaisePropertyChanged(() => SetCloseDate);
                ClosedDate = !value ?  null : (DateTime?)DateTime.Today;
            }
        }
        public DateTime? ClosedDate
        {
            get { return ModifyTModel.ClosedDate; }
            set
            {
                ModifyTModel.ClosedDate = value;
                RaisePropertyChanged(() => ClosedDate);
            }
        }

        public virtual bool CanChangeIsAgreedInCompany
        {
            get { return false; }
        }

        public ManageCheckedTFileItemCollectionViewModel<HSEQ_ObservationFileInfo> FileListManagedVM
        {
            get { return _FileListManagedVM; }
            set
            {
                _FileListManagedVM = value;
                RaisePropertyChanged(() => FileListManagedVM);
            }
        }

        public UI_CheckedItemCollection<UI_FileItem<HSEQ_ObservationFileInfo>> ObservationFiles
        {
            get { return _ObservationFiles; }
            set
            {
                _ObservationFiles = value;
                RaisePropertyChanged(() => ObservationFiles);
            }
        }

        public bool IsCompanyModule { get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; } }

        public bool IsLimited { get; protected set; }
        public bool IsResponsibleShipEdited { get; protected set; }
        public bool CanSetCloseDate { get; protected set; }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// Add mode. Closing is offered whenever the finding is not for the fleet.
        /// </summary>
        public ObservationBaseModifyViewModel(bool isForFleet, UI_Inspection inspection,
            Action<UI_Observation> onCommitChanges) : base()
        {
            BaseInitializeViewModel(isForFleet, inspection, onCommitChanges);
            InitializeViewModel();
            Initialize_ActionAdd();
            CanSetCloseDate = !isForFleet;
        }

        /// <summary>
        /// Edit mode. _SourceObservation is stored first because the edit initialisation that
        /// follows reads its Id.
        /// </summary>
        public ObservationBaseModifyViewModel(bool isForFleet, UI_Observation observation,
            UI_Inspection inspection, Action<UI_Observation> onCommitChanges) : base()
        {
            _SourceObservation = observation;
            BaseInitializeViewModel(isForFleet, inspection, onCommitChanges);
            InitializeViewModel();
            Initialize_ActionEdit();
            // Computed last because it reads ModifyTModel. A fleet finding can be closed only
            // outside the company module and once it is agreed in company; a non-fleet finding
            // always can; neither if a close date already exists. Example: fleet, ship module,
            // agreed, no date gives true; fleet in the company module gives false.
            CanSetCloseDate = ((isForFleet && !IsCompanyModule && ModifyTModel.IsAgreedInCompany) || !isForFleet) && !ModifyTModel.ClosedDate.HasValue;
        }

        #endregion
        #region Initialize
        /// <summary>
        /// The part both constructors share: the fleet flag, the inspection the finding belongs to
        /// and the caller's handler of the saved finding.
        /// </summary>
        private void BaseInitializeViewModel(bool isForFleet, UI_Inspection inspection, Action<UI_Observation> onCommitChanges)
        {
            IsForFleet = isForFleet;
            _SourceInspection = inspection;
            // A null handler is skipped; otherwise the saved finding is passed to it when the
            // modify command runs.
            if (onCommitChanges != null)
                OnModifyCommandExecute += obj => onCommitChanges(obj);
        }

        /// <summary>
        /// Overrides must call this base first so the ship rank list is built before their own
        /// lists.
        /// </summary>
        protected virtual void InitializeViewModel()
        {
            InitializeResponsibleAtShipList();
        }

        private void InitializeResponsibleAtShipList()
        {
            // The list includes the non-select entry, so a finding can have no ship rank.
            List<UI_NonSelectedRank> list = RankService.GetCrewRanks_UIItems_WithNonSelectItem();
            ResponsibleAtShipList = new ListCollectionView(list);
        }
        #endregion

        #region Interface method implementation

        /// <summary>
        /// Проверяет, была ли изменена редактируемая сущность или её файлы
        /// </summary>
        /// <returns></returns>
        protected override bool WasEdittingTModelChanged()
        {
            // An invalid model counts as changed, so the unsaved-changes path still runs when the
            // input is wrong.
            if (ModifyTModel.WasPropertiesValuesChanged || !IsValid(ModifyTModel, out string errorMsg))
                return true;
            else if (ObservationFiles.Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged))
                return true;
            return false;
        }

        /// <summary>
        /// Метод сохранения сущности
        /// </summary>
        /// <param name="obj">сущность над которой выполняется действие</param>
        protected override bool Save(UI_Observation obj, out bool changesHaveBeenMade)
        {
            // Added and deleted files are sent separately. Items still in None state are left
            // as stored.
            var addedFiles = ObservationFiles.GetItemsByState(UI_CheckedState.CheckForAdding);
            var deletedFiles = ObservationFiles.GetItemsByState(UI_CheckedState.CheckForDeleting);
            return new ObservationService().SaveWithFiles(obj, addedFiles, deletedFiles, out changesHaveBeenMade);
        }
        protected override UI_Observation GetTModelForEditing()
        {
            // The file collection is rebuilt from the reloaded files, so its item states start
            // fresh on each edit.
            UI_Observation observation = new ObservationService().GetByIdWithFiles(_SourceObservation.Id, true);
            ObservationFiles = new UI_CheckedItemCollection<UI_FileItem<HSEQ_ObservationFileInfo>>(observation.Files);
            return observation;
        }
        #endregion Interface method implementation

        #region Validators

        protected override bool IsValid(UI_Observation obj, out string errorMsg)
        {
            // The property checks run first, and their failure gives the wrong-date message
            // instead of the base result.
            if (!isValidThisProperties())
            {
                errorMsg = UIMessager.Properties.Resources.mErIncorrectInputDate;
                return false;
            }
            return base.IsValid(obj, out errorMsg);
        }

        /// <summary>
        /// IDataErrorInfo lookup used by bindings and by isValidThisProperties. Only ClosedDate is
        /// checked, and only while SetCloseDate is on, so a cleared box never blocks saving.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ClosedDate":
                        return SetCloseDate ? MVVMHelper.Validators.ValidatorVM.CheckOnNull(ClosedDate) : null;
                }
                return null;
            }
        }

        private bool isValidThisProperties()
        {
            // Asks the indexer about every public property of the runtime type and fails on the
            // first non-null message. A derived class adds checks by handling more names in the
            // indexer.
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                if (this[property.Name] != null)
                {
                    return false;
                }
            }
            return true;
        }

        public string Error
        {
            get
            {
                // No object-level error; all errors are reported per property.
                return null;
            }
        }

        #endregion
    }
}
