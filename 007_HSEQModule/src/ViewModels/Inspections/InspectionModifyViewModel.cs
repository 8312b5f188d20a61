using BaseLib;
using BaseLib.Services;
using DBServices.HSEQ;
using DBServices.UsualEntity;
using HSEQModule.UI;
using HSEQModule.ViewModels.Services;
using Shared;
using System;
using System.Windows;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.Services;
using static HSEQModule.UI.UI_Inspection;

namespace HSEQModule.ViewModels.Inspections
{
    /// <summary>
    /// Shared base for the inspection add and edit screens; subclasses decide through
    /// WasAddingInspectionValuesChanged whether a new inspection needs saving on close.
    /// </summary>
    internal abstract class InspectionModifyViewModel : ModifyTViewModel<UI_Inspection>
    {
        #region Параметры

        protected Action _OnCancelEdit;
        protected Action _OnCancelAdd;

        protected DateTime _defaultInspectionDate;

        protected UI_Inspection _SourceInspection;

        private int _ObservationCount;
        private int _ClosedObservationCount;

        // указывает, что изменение окончательно ввода было осуществлено
        private bool _IsFocusedToFinishEnter;

        public abstract bool WasAddingInspectionValuesChanged();
        
        #endregion
        
        #region Свойства

        /// <summary>
        /// Обобщение которое необходимо редактировать (может быть null)
        /// </summary> 
        public UI_Inspection SourceInspection
        {
            get { return _SourceInspection; }
            set
            {
                _SourceInspection = value;
                RaisePropertyChanged(() => SourceInspection);
            }
        }
        /// <summary>
        /// Обобщения по флоту или компании
        /// </summary>
        public bool IsForFleet { get; protected set; }
        /// <summary>
        /// Количество наблюдений текущего обобщения
        /// </summary> 
        public int ObservationCount
        {
            get { return _ObservationCount; }
            set
            {
                _ObservationCount = value;
                RaisePropertyChanged(() => ObservationCount);
            }
        }
        /// <summary>
        /// Количество закрытых наблюдений текущего обобщения
        /// </summary> 
        public int ClosedObservationCount
        {
            get { return _ClosedObservationCount; }
            set
            {
                _ClosedObservationCount = value;
                RaisePropertyChanged(() => ClosedObservationCount);
            }
        }
        /// <summary>
        /// Ввод комментариев компании или судна
        /// </summary>
        public string CompanyCommentTitle
        {
            get { return IsCompanyModule && !IsForFleet ? Properties.Resources.txtComment : Properties.Resources.txtCompanyComment; }
        }

        /// <summary>
        /// Работа в прогрмме компании
        /// </summary>
        public bool IsCompanyModule
        {
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }
        /// <summary>
        /// Свойство определяет доступность для просмотра поля замечания судна в предсавлении UserControl_InspectionOnlyView
        /// </summary>
        public Visibility ShipComment_Visibility
        {
            get { return IsForFleet ? Visibility.Visible : Visibility.Collapsed; }
        }
        /// <summary>
        /// Указывает, что изменение окончательно ввода было осуществлено
        /// </summary>
        public bool IsFocusedToFinishEnter
        {
            get { return _IsFocusedToFinishEnter; }
            set
            {
                _IsFocusedToFinishEnter = value;
                RaisePropertyChanged(() => IsFocusedToFinishEnter);
            }
        }

        #endregion

        #region Инициализация

        /// <summary>
        /// Used by InspectionFullModifyViewModel, which does its own setup and passes its callback
        /// through Reload instead of the base constructor.
        /// </summary>
        public InspectionModifyViewModel() : base() { }
        /// <summary>
        /// Создаётся новое обобщение.
        /// </summary>
        public InspectionModifyViewModel(bool isForFleet, Action onCancelAdd, AfterSavingChanges OnModifyCommandExecute) : base(OnModifyCommandExecute)
        {
            IsForFleet = isForFleet;
            _OnCancelAdd = onCancelAdd;

            ClosedObservationCount = 0;
            ObservationCount = 0;
            // Baseline that IsInspectionEnteringEmpty compares against to tell whether the date
            // was changed.
            _defaultInspectionDate = DateTime.Today.Date;

            InitializeViewModel();
            Initialize_ActionAdd();
        }
        /// <summary>
        /// Осуществляется изменение свойств обобщения
        /// </summary>
        public InspectionModifyViewModel(UI_Inspection inspection, int observationCount, int closedObservationCount, bool isForFleet, Action onCancelEdit, AfterSavingChanges OnModifyCommandExecute) : base(OnModifyCommandExecute)
        {
            SourceInspection = inspection;
            IsForFleet = isForFleet;
            _OnCancelEdit = onCancelEdit;

            ClosedObservationCount = closedObservationCount;
            ObservationCount = observationCount;

            InitializeViewModel();
            Initialize_ActionEdit();
        }

        protected virtual void InitializeViewModel() { }

        #endregion

        #region Методы

        protected override bool Add(UI_Inspection obj)
        {
            return new InspectionService().Add(obj);
        }
        protected override bool Save(UI_Inspection obj, out bool changesHaveBeenMade)
        {
            return new InspectionService().Save(obj, out changesHaveBeenMade);
        }

        #endregion
        /// <summary>
        /// Обновление количества наблюдений в обобщении
        /// </summary>
        /// <param name="observationCount"></param>
        public void UpdateObservationCount(int observationCount, int closedObservationCount)
        {
            ObservationCount = observationCount;
            ClosedObservationCount = closedObservationCount;
        }
        /// <summary>
        /// Вызывает анализ обобщения, чтобы определить, можно ли закрыть окно обобщения.
        /// </summary>
        public bool ComplateActionIfInspectionChanged()
        {
            // Set before checking changes so the bound input can finish its entry and push its
            // value into the model first.
            IsFocusedToFinishEnter = true;

            // Returns true, allowing the close, when nothing changed; otherwise the completion
            // routine decides whether to save, discard or stay.
            if (Action == ActionMode.Add && WasAddingInspectionValuesChanged() || Action == ActionMode.Edit && WasEditingInspectionValuesChanged())
                // закрывается окно обобщения, или отправляются сообщения с предложением что-то сделать
                return ComplateAction();
            else
                return true;
        }
        /// <summary>
        /// Было осуществлено редактирование обобщения
        /// </summary>
        /// <returns></returns>
        public bool WasEditingInspectionValuesChanged()
        {
            // An invalid model also counts as changed, so closing goes through the completion
            // routine instead of closing silently.
            if (ModifyTModel.WasPropertiesValuesChanged || !IsValid(ModifyTModel, out _))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Вызывает окончание работы с текущим режимом (закрывает окно обобщения).
        /// </summary>
        /// <returns></returns>
        protected virtual bool ComplateAction()
        {
            return WindowActionsCompletion.Complate(Action, AddModifyTModel, SaveModifyTModel);
        }
        /// <summary>
        /// Создает новое обобщение со значениями по умолчанию
        /// </summary>
        /// <returns></returns>
        protected override UI_Inspection GetTModelForAdding()
        {
            return IsForFleet ?
                new InspectionService().CreateNewForFleet(IsCompanyModule, _defaultInspectionDate) :
                new InspectionService().CreateNewForCompany(_defaultInspectionDate);
        }
        protected override UI_Inspection GetTModelForEditing()
        {
            // Without a source there is nothing to edit; the model is reloaded by Id rather than
            // using the passed object.
            if (SourceInspection == null)
                return null;
            else
                return new InspectionService().GetById(SourceInspection.Id);
        }
        /// <summary>
        /// Команда отмены обобщения
        /// </summary>
        protected override void OnCancel()
        {
            // Each constructor sets only one of the cancel callbacks, so the one for the other
            // mode is null.
            if (Action == ActionMode.Add)
                _OnCancelAdd();
            else
                _OnCancelEdit();
        }
    }
}
