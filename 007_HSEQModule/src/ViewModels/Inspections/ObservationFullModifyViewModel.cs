/*
 * Full add and edit form for a finding, adding finding type and company-responsible lists to the
 * base form. In add mode it builds a default finding from the inspection and the next number,
 * through a company-specific or general service call. It keeps a separate copy of those defaults
 * to compare against. A property manager copies the defaults into the edited object and later
 * compares the two to decide whether anything changed. In both modes it builds a file manager over
 * the base's checked file collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using BaseLib.Services;
using DBServices.HSEQ;
using EQUIPAGEModule.UI;
using EQUIPAGEModule.ViewModels.Services;
using HSEQModule.UI;
using HSEQModule.UI.UIViewRules;
using HSEQModule.ViewModels.Services;
using UI;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace HSEQModule.ViewModels.Inspections
{
    internal class ObservationFullModifyViewModel : ObservationBaseModifyViewModel
    {
        #region Fields
        //fields begin
        private UI_Observation _ObservationBeforeModify;
        /// <summary>
        /// Copies and compares the simple properties between the snapshot and the edited finding.
        /// </summary>
        TPropertyManager<UI_Observation> _ObservationPropertyManager;
        private ICollectionView _ObservationTypeList;
        private ICollectionView _ResponsibleAtCompanyList;
        /// <summary>
        /// Number handed to the service when the default finding is created.
        /// </summary>
        private int _NextObservationNumber;
        #endregion Fields

        #region Properties

        public ICollectionView ObservationTypeList
        {
            get { return _ObservationTypeList; }
            private set
            {
                _ObservationTypeList = value;
                RaisePropertyChanged(() => ObservationTypeList);
            }
        }

        public ICollectionView ResponsibleAtCompanyList
        {
            get { return _ResponsibleAtCompanyList; }
            private set
            {
                _ResponsibleAtCompanyList = value;
                RaisePropertyChanged(() => ResponsibleAtCompanyList);
            }
        }
        public override bool CanChangeIsAgreedInCompany
        {
            get
            {
               // Only in the company module, and then only while the finding is not yet agreed or
               // is being added. Example: editing an agreed finding in the company module gives
               // false.
               return IsCompanyModule &&
                    (!ModifyTModel.IsAgreedInCompany || Action == ActionMode.Add);
            }
        }


        #endregion Properties

        #region Constructors
        /// <summary>
        /// Constructor for AddMode
        /// </summary>
        /// <param name="inspection"></param>
        /// <param name="onCommitChanges"></param>
        public ObservationFullModifyViewModel(bool isForFleet, UI_Inspection inspection,
            Action<UI_Observation> onCommitChanges, int nextObservationNumber)
            : base(isForFleet, inspection, onCommitChanges)
        {
            // The ship-responsible field is always editable while adding.
            IsResponsibleShipEdited = true;
            _NextObservationNumber = nextObservationNumber;
            // The base constructor built the new finding before the number was set, so it is
            // built again with the given number.
            Initialize_ActionAdd();
        }
        /// <summary>
        /// Constructor for EditMode
        /// </summary>
        /// <param name="observation"></param>
        /// <param name="onCommitChanges"></param>
        public ObservationFullModifyViewModel(bool isForFleet, UI_Observation observation,
            UI_Inspection inspection, Action<UI_Observation> onCommitChanges)
            : base(isForFleet, observation, inspection, onCommitChanges)
        {
            // Outside the company module it is always editable; inside it, only while the
            // inspection is in Edit or ReadyForExport state.
            IsResponsibleShipEdited = !IsCompanyModule 
                || (IsCompanyModule && (inspection.InspectionState == UI_InspectionState.Edit || inspection.InspectionState == UI_InspectionState.ReadyForExport));
        }

        #endregion
        #region Initialize
        protected override void InitializeViewModel()
        {
            // Base first, so the ship rank list exists before the type and company-person lists.
            base.InitializeViewModel();
            InitializeObservationTypeList();
            InitializeResponsibleAtCompanyList();
        }
        private void Create_InitialObservationBeforeModify()
        {
            // The company module uses the by-company creation; other modules use the general one.
            // Both take the inspection and the next number.
            _ObservationBeforeModify = !IsCompanyModule ? 
                new ObservationService().CreateNew(_SourceInspection, _NextObservationNumber) : 
                new ObservationService().CreateNewByCompany(_SourceInspection, _NextObservationNumber);           
        }
        private void PropertyManager_Initialize()
        {
            _ObservationPropertyManager = new TPropertyManager<UI_Observation>();
            _ObservationPropertyManager.DefineAllSimplePropertieForManage();
        }

        private void InitializeResponsibleAtCompanyList()
        {
            List<UI_Person> nonSelectPersonalList = new PersonService().GetAllCompanyOfficePersonal();
            UI_ItemCollection<UI_Person> nonSelectPersonalItemCollection= new UI_ItemCollection<UI_Person>(nonSelectPersonalList, false, true);
            ResponsibleAtCompanyList = new ListCollectionView(nonSelectPersonalItemCollection);
        }

        private void InitializeObservationTypeList()
        {
            List<UI_EnumItem<ObservationType, ObservationTypeConverter>> values = UI_EnumItem<ObservationType, ObservationTypeConverter>.GetValues();
            ObservationTypeList = new ListCollectionView(values);
        }
        #endregion
        #region Interface method implementation
        /// <summary>
        /// Метод добавления объекта
        /// </summary>
        /// <param name="obj">сущность над которой выполняется действие</param>
        protected override bool Add(UI_Observation obj)
        {
            // Only files marked for adding exist for a new finding, so nothing is sent for
            // deletion.
            var files = ObservationFiles.GetItemsByState(UI_CheckedState.CheckForAdding);
            return new ObservationService().AddWithFiles(obj, files);
        }

        /// <summary>
        /// Counts as changed if any simple property differs from the fresh defaults, or if any file
        /// left None state, including one added and then removed.
        /// </summary>
        protected override bool WasAddingTModelChanged()
        {
            if (!_ObservationPropertyManager.IsEqualByProperties(ModifyTModel, _ObservationBeforeModify))
                return true;
            else if (ObservationFiles.Any(f => f.State != UI_CheckedState.None))
                return true;
           return false;
        }
        protected override UI_Observation GetTModelForAdding()
        {
            // The manager and the snapshot must exist before the copy below. The returned finding
            // is a separate object from the snapshot, so edits to it leave the defaults intact for
            // comparison.
            PropertyManager_Initialize();
            Create_InitialObservationBeforeModify();
            UI_Observation newObservation = new UI_Observation();
            ObservationFiles = new UI_CheckedItemCollection<UI_FileItem<HSEQ_ObservationFileInfo>>(newObservation.Files);
            // After this copy the new finding equals the defaults in every managed property, so it
            // counts as unchanged until the user edits it or touches files.
            _ObservationPropertyManager.CopyProperties(_ObservationBeforeModify, newObservation, false);
            FileListManagedVM = new ManageCheckedTFileItemCollectionViewModel
                <HSEQ_ObservationFileInfo>(ObservationFiles, true, true, true);
            return newObservation;
        }
        #endregion Interface method implementation
        protected override UI_Observation GetTModelForEditing()
        {
            // The base call sets ObservationFiles, and the file manager below is built over that
            // collection, so this order is required.
            var tModel = base.GetTModelForEditing();
            FileListManagedVM = new ManageCheckedTFileItemCollectionViewModel
                    <HSEQ_ObservationFileInfo>(ObservationFiles, true, true, true);

            return tModel;
        }

    }
}
