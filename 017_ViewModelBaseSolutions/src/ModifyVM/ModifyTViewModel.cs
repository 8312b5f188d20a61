using System;
using BaseLib.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.UIEntityHelper;

namespace ViewModelBaseSolutions.ModifyVM
{
    /// <summary>
    /// Модель представления добавления/редактирования записи T (ModifyTModel). The subclass gives
    /// the record to add or edit and stores it; this class keeps the mode (Action), checks the
    /// record before storing it and tells the owner (OnModifyCommandExecute) after a change was
    /// stored.
    /// </summary>
    public abstract class ModifyTViewModel<T> : NotificationObject
        where T : NotificationObjectWithDataErrorInfo
    {
        /// <summary>
        /// Вызывается после сохранения изменений (добавления записи)
        /// </summary>
        public delegate void AfterSavingChanges(T obj);

        public event AfterSavingChanges OnModifyCommandExecute;

        private readonly Action _onCancel;
        private ActionMode _Action;
        private T _ModifyTModel;
        private bool _IsFocusedToStartModify;
        private bool _IsFocusedToFinishEnter;

        #region Properties

        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public ActionMode Action
        {
            get { return _Action; }
            protected set
            {
                _Action = value;
                RaisePropertyChanged(() => Action);
            }
        }

        /// <summary>
        /// Добавляемая/редактируемая запись
        /// </summary>
        public virtual T ModifyTModel
        {
            get { return _ModifyTModel; }
            set
            {
                _ModifyTModel = value;
                RaisePropertyChanged(() => ModifyTModel);
            }
        }

        /// <summary>
        /// Set to true, it moves focus to the first field of the record.
        /// </summary>
        public bool IsFocusedToStartModify
        {
            get { return _IsFocusedToStartModify; }
            set
            {
                _IsFocusedToStartModify = value;
                RaisePropertyChanged(() => IsFocusedToStartModify);
            }
        }

        /// <summary>
        /// Set to true before the record is checked, it moves focus away from the field being
        /// typed in, so that its value reaches the record.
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

        #region Constructors

        protected ModifyTViewModel()
            : this(null, null)
        {
        }

        protected ModifyTViewModel(AfterSavingChanges onModifyCommandExecute)
            : this(onModifyCommandExecute, null)
        {
        }

        /// <param name="onCancel">вызывается при отмене добавления/редактирования</param>
        protected ModifyTViewModel(AfterSavingChanges onModifyCommandExecute, Action onCancel)
        {
            if (onModifyCommandExecute != null)
                OnModifyCommandExecute += onModifyCommandExecute;
            _onCancel = onCancel;

            SaveCommand = new DelegateCommand(OnSave);
            CancelCommand = new DelegateCommand(OnCancel);
            Action = ActionMode.None;
        }

        #endregion

        #region Abstract members

        protected abstract T GetTModelForAdding();
        protected abstract T GetTModelForEditing();
        protected abstract bool Add(T obj);
        protected abstract bool Save(T obj, out bool changesHaveBeenMade);

        #endregion

        #region Initialization

        public virtual void Initialize_ActionAdd()
        {
            ModifyTModel = GetTModelForAdding();
            Action = ActionMode.Add;
            IsFocusedToStartModify = true;
        }

        /// <summary>
        /// The mode stays as it was when there is no record to edit.
        /// </summary>
        public virtual void Initialize_ActionEdit()
        {
            T model = GetTModelForEditing();
            if (model == null)
                return;
            ModifyTModel = model;
            Action = ActionMode.Edit;
            IsFocusedToStartModify = true;
        }

        /// <summary>
        /// Завершение добавления/редактирования без записи
        /// </summary>
        public virtual void Deinitialize()
        {
            Action = ActionMode.None;
            ModifyTModel = null;
        }

        #endregion

        #region Checking and storing

        protected virtual bool IsValid(T obj, out string errorMsg)
        {
            if (obj != null && obj.IsValid())
            {
                errorMsg = null;
                return true;
            }
            errorMsg = UIMessager.Properties.Resources.mErIncorrectInputDate;
            return false;
        }

        /// <summary>
        /// Shows the error of an invalid record and moves focus back to its fields.
        /// </summary>
        protected bool Validate()
        {
            string errorMsg;
            if (IsValid(ModifyTModel, out errorMsg))
                return true;
            MsgError.Show(errorMsg);
            IsFocusedToStartModify = true;
            return false;
        }

        /// <summary>
        /// Checks and adds the record; the owner is told after it was added.
        /// </summary>
        protected bool AddModifyTModel()
        {
            if (!Validate() || !Add(ModifyTModel))
                return false;
            RaiseOnModifyCommandExecute();
            return true;
        }

        /// <summary>
        /// Checks and saves the record; the owner is told only when changes were written.
        /// </summary>
        protected bool SaveModifyTModel()
        {
            bool changesHaveBeenMade;
            if (!Validate() || !Save(ModifyTModel, out changesHaveBeenMade))
                return false;
            if (changesHaveBeenMade)
                RaiseOnModifyCommandExecute();
            return true;
        }

        private void RaiseOnModifyCommandExecute()
        {
            if (OnModifyCommandExecute != null)
                OnModifyCommandExecute(ModifyTModel);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Adds or saves the record by the mode; the stored record is then left.
        /// </summary>
        protected virtual void OnSave()
        {
            if (Action == ActionMode.Add ? AddModifyTModel() : SaveModifyTModel())
                Deinitialize();
        }

        protected virtual void OnCancel()
        {
            Deinitialize();
            RaiseOnCancel();
        }

        protected void RaiseOnCancel()
        {
            if (_onCancel != null)
                _onCancel();
        }

        #endregion
    }
}
