using BaseLib;
using BaseLib.Services;
using DBServices.HSEQ;
using DBServices.UsualEntity;
using HSEQModule.UI;
using HSEQModule.UI.Directories;
using HSEQModule.ViewModels.Services;
using MVVMHelper.Controls.ComboBox;
using Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using UIMessager.Properties;
using ViewModelBaseSolutions.ModifyVM;

namespace HSEQModule.ViewModels.Inspections
{
    // Формирует классы и методы привязки (свойства и команды) для представлений UserControl_InspectionFullModify,
    // UserControl_InspectionFullLimitModify. Определяется для создания нового обобщения, редактирования существующего.
    // Позволяет вводить все значения обобщения.
    internal class InspectionFullModifyViewModel : InspectionModifyViewModel, IDataErrorInfo
    {
        #region Свойства, поля

        /// <summary>
        /// Receives the saved inspection plus the two flags telling whether the deadline and the
        /// notification must also be pushed to the observations.
        /// </summary>
        private Action<UI_Inspection, bool, bool> _Reload;

        // были ли установлены значения для обобщения Дата окончания проведения обобщения
        private bool needSetPerformToDateForObservations;
        // были ли установлены значения для обобщения Уведомление
        private bool needSetNotificationForObservations;

        private ListCollectionView _InspectionNameList;
        private FilteredComboBoxViewModel<UI_Inspector> _InspectorInputVM;

        private bool _IsInspectionDateNull;

        private ListCollectionView _ShipList;

        private AfterSavingChanges _AfterSavingChanges { get; set; }

        /// <summary>
        /// Представление для списка наименований общений
        /// </summary> 
        public ListCollectionView InspectionNameList 
        {
            get { return _InspectionNameList; }
            private set 
            {
                _InspectionNameList = value;
                RaisePropertyChanged(() => InspectionNameList);
            }
        }
        /// <summary>
        /// Представление для инспектора
        /// </summary> 
        public FilteredComboBoxViewModel<UI_Inspector> InspectorInputVM
        {
            get { return _InspectorInputVM; }
            set
            {
                _InspectorInputVM = value;
                RaisePropertyChanged(() => InspectorInputVM);
            }
        }
        /// <summary>
        /// Обобщение, в котором содержаться данные, изменяемые командами привязки
        /// </summary> 
        public override UI_Inspection ModifyTModel
        {
            set
            {
                base.ModifyTModel = value;
                RaisePropertyChanged(() => PerformToDateVM);
                RaisePropertyChanged(() => NotificationVM);
            }
        }
        public DateTime? InspectionDate
        {
            // A null date is kept only in the flag; the model's Date keeps its last value, so
            // clearing and re-entering the field never leaves the model without a date.
            get { return _IsInspectionDateNull ? (DateTime?)null : ModifyTModel.Date; }
            set
            {
                // Assigning null leaves ModifyTModel.Date unchanged; only the flag records that
                // the field is empty, and validation then rejects the save.
                if (value.HasValue)
                    ModifyTModel.Date = value.Value;

                _IsInspectionDateNull = !value.HasValue;

                RaisePropertyChanged(() => InspectionDate);
            }
        }
        /// <summary>
        /// Дата переданного значения будет присвоена всем наблюдениям обобщения (значение свойства HSEQ_Observation.Actual = true) 
        /// </summary>
        public DateTime? PerformToDateVM
        {
            get { return ModifyTModel?.PerformToDate; }
            set
            {
                // The flag is reset on every assignment, so clearing the deadline after setting it
                // means observations are not updated.
                needSetPerformToDateForObservations = false;

                // A closed inspection never marks its observations for the new deadline, even
                // though its own PerformToDate still changes.
                if (value.HasValue && ModifyTModel.InspectionState != UI_InspectionState.InspectionClosed)
                    needSetPerformToDateForObservations = true;

                ModifyTModel.PerformToDate = value;
                RaisePropertyChanged(() => PerformToDateVM);
            }
        }
        /// <summary>
        /// Значение будет присвоено всем наблюдениям обобщения (значение свойства HSEQ_Observation.Actual = true)
        /// </summary>
        public int? NotificationVM
        {
            get { return ModifyTModel?.Notification; }
            set
            {
                // Same rule as the deadline: reset first, set only for a non-null value on an
                // inspection that is not closed.
                needSetNotificationForObservations = false;

                if (value.HasValue && ModifyTModel.InspectionState != UI_InspectionState.InspectionClosed)
                    needSetNotificationForObservations = true;

                ModifyTModel.Notification = value;
                RaisePropertyChanged(() => NotificationVM);
            }
        }
        /// <summary>
        /// Список для выбора судна
        /// </summary> 
        public ListCollectionView ShipList
        {
            get { return _ShipList; }
            private set
            {
                _ShipList = value;
                RaisePropertyChanged(() => ShipList);
            }
        }

        #endregion

        #region Инициализация

        /// <summary>
        /// Constructor for a new inspection. The date baseline is set before InitializeViewModel
        /// and Initialize_ActionAdd so IsInspectionEnteringEmpty can compare the model's date with
        /// it.
        /// </summary>
        public InspectionFullModifyViewModel(bool isForFleet, Action onCancelAdd, Action<UI_Inspection, bool, bool> OnModifyCommandExecuted) : base()
        {
            IsForFleet = isForFleet;
            _OnCancelAdd = onCancelAdd;
            _defaultInspectionDate = DateTime.Today.Date;
            _Reload = OnModifyCommandExecuted;

            // Reload forwards the saved inspection together with the current flag values, so flags
            // set later in editing still reach the caller.
            OnModifyCommandExecute += Reload;

            InitializeViewModel();
            Initialize_ActionAdd();
        }
        /// <summary>
        /// Если inspection == null, то создаётся новое обобщение.
        /// Если inspection != null, то осуществляется изменения свойств обобщения
        /// </summary>
        public InspectionFullModifyViewModel(UI_Inspection inspection, int observationCount, int closedObservationCount, bool isForFleet, Action onCancelEdit, Action<UI_Inspection, bool, bool> OnModifyCommandExecuted) : base()
        {
            // Constructor for editing. SourceInspection must be set before Initialize_ActionEdit,
            // which loads the model by its Id.
            SourceInspection = inspection;
            IsForFleet = isForFleet;
            _OnCancelEdit = onCancelEdit;
            _Reload = OnModifyCommandExecuted;

            ClosedObservationCount = closedObservationCount;
            ObservationCount = observationCount;

            OnModifyCommandExecute += Reload;

            InitializeViewModel();
            // Runs after InitializeViewModel because defineInspector needs InspectorInputVM to
            // exist.
            Initialize_ActionEdit();
        }
        /// <summary>
        /// Инициализация списков для элементов привязки
        /// </summary> 
        protected override void InitializeViewModel()
        {
            base.InitializeViewModel();

            InitializeInspectionNameList();
            InitializeInspectorList();
            InitializeShipList();
        }
        /// <summary>
        /// Инициализация списока судов
        /// </summary>
        private void InitializeShipList()
        {
            var l = Shared.ShipManager.GetShipList(false, false).ToList();
            ShipList = new ListCollectionView(l);
        }
        /// <summary>
        /// Инициализация списоков инсектоторов
        /// </summary>
        private void InitializeInspectorList()
        {
            var service = new InspectorService();

            List<UI_Inspector> l = service.GetAll();
            // The last argument true presumably permits free-text entry, which
            // InspectorInputVM_TextChanged stores in InspectorOther.
            InspectorInputVM = new FilteredComboBoxViewModel<UI_Inspector>(l, () => new UI_Inspector().Name, null, true);

            InspectorInputVM.TextChanged += InspectorInputVM_TextChanged;
        }
        /// <summary>
        /// Определения инспектора
        /// </summary>
        private void defineInspector()
        {
            // A linked inspector takes precedence; the free-text name is shown only when there is
            // no IdInspector.
            if (ModifyTModel.IdInspector.HasValue)
                InspectorInputVM.SetSelectedItem(ModifyTModel.Inspector);
            else
                if (!string.IsNullOrEmpty(ModifyTModel.InspectorOther))
                {
                    // Если осуществляется ввод с клавиатуры
                    InspectorInputVM.TextKeyboardInput = ModifyTModel.InspectorOther;
                }
        }
        /// <summary>
        /// Запись значения введенного с клавиатуры и в выбранного из списка
        /// </summary>
        private void InspectorInputVM_TextChanged()
        {
            ModifyTModel.Inspector = InspectorInputVM.SelectedItem;
            // Whitespace-only input is stored as null, so an empty free-text inspector does not
            // count as an entered value.
            ModifyTModel.InspectorOther = !string.IsNullOrWhiteSpace(InspectorInputVM.TextKeyboardInput) ? InspectorInputVM.TextKeyboardInput : null;
        }
        /// <summary>
        /// Инициализация списка наименований обобщения
        /// </summary> 
        private void InitializeInspectionNameList()
        {
            var service = new InspectionNameService();
            
            // Only active names of the current kind, fleet or company, are offered.
            List<UI_InspectionName> l = service.GetAllActiveByType(IsForFleet);
            InspectionNameList = new ListCollectionView(l);
        }
        #endregion

        /// <summary>
        /// Командам привязки передаются должные методы.
        /// Определяется начальное значение для свойства CurrentInspection.
        /// </summary>
        public override void Initialize_ActionEdit()
        {
            base.Initialize_ActionEdit();

            // определяется инспектор
            defineInspector();
        }

        /// <summary>
        /// Перезагрузка наблюдений
        /// </summary>
        private void Reload(UI_Inspection inspection)
        {
            _Reload(inspection, needSetPerformToDateForObservations, needSetNotificationForObservations);
        }
        /// <summary>
        /// Были ли значения для значения при создании изменены
        /// </summary>
        /// <returns></returns>
        public override bool WasAddingInspectionValuesChanged()
        {
            // Equivalent to returning !IsInspectionEnteringEmpty().
            if (!IsInspectionEnteringEmpty())
                return true;
            else
                return false;
        }
        /// <summary>
        /// Если не было осуществленно ввода значений в представление UserControl_InspectionFullModify.
        /// </summary>
        /// <returns></returns>
        private bool IsInspectionEnteringEmpty()
        {
            // Every field must still hold its default for the form to count as untouched; changing
            // any one of them, including the date away from today, counts as a change.
            return (
                    ModifyTModel.IdInspectionName <= 0 &&
                    !ModifyTModel.IdShip.HasValue && 
                    !ModifyTModel.Notification.HasValue &&
                    string.IsNullOrEmpty(ModifyTModel.InspectorForViewing) &&
                    DateTime.Compare(ModifyTModel.Date, _defaultInspectionDate) == 0 &&
                    !ModifyTModel.PerformToDate.HasValue &&
                    string.IsNullOrEmpty(ModifyTModel.Port) &&
                    string.IsNullOrEmpty(ModifyTModel.CommentByCompany) &&
                    string.IsNullOrEmpty(ModifyTModel.CommentByShip)
                    );
        }
        /// <summary>
        /// Проверяет переданное обобщение на корректность введеных данных.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override bool IsValid(UI_Inspection obj, out string errorMsg)
        {
            // The date check runs first; on failure the base validation is skipped and only the
            // incorrect-date message is returned.
            if (!isValidThisProperties())
            {
                errorMsg = UIMessager.Properties.Resources.mErIncorrectInputDate;
                return false;
            }

            return base.IsValid(obj, out errorMsg);
        }

        #region IDataErrorInfo

        /// <summary>
        /// Дата обобщения должна быть не null
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(InspectionDate):
                        // Returns a message when InspectionDate is null; every other property
                        // yields null.
                        return MVVMHelper.Validators.ValidatorVM.CheckOnNull(InspectionDate);
                }
                return null;
            }
        }
        /// <summary>
        /// Проверяет на достоверность свойства InspectionDate (указание даты обобщения)
        /// </summary>
        /// <returns></returns>
        private bool isValidThisProperties()
        {
            // Every public property name is passed to the indexer, so a new case added to the
            // switch is picked up here without further changes.
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                if (((IDataErrorInfo)this)[p.Name] != null)
                {
                    return false;
                }
            }

            return true;
        }

        public string Error => null;

        #endregion
    }
}
