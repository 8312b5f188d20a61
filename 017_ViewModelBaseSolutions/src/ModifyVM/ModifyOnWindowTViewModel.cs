using System;
using BaseLib.Services;
using MVVMHelper.WindowExtension;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;

namespace ViewModelBaseSolutions.ModifyVM
{
    /// <summary>
    /// Добавление/редактирование записи в отдельном окне: after saving or cancelling the window
    /// closes; when the window is closed with unsaved changes, the user is asked whether to save
    /// them (ComplateAction).
    /// </summary>
    public abstract class ModifyOnWindowTViewModel<T> : ModifyTViewModel<T>
        where T : NotificationObjectWithDataErrorInfo
    {
        private bool _IsCloseView;
        private bool _IsModifyFinished;

        public bool IsCloseView
        {
            get { return _IsCloseView; }
            set
            {
                _IsCloseView = value;
                RaisePropertyChanged(() => IsCloseView);
            }
        }

        /// <summary>
        /// Asked by the window before it closes; false keeps it open.
        /// </summary>
        public ClosingWindowEventHandler OnClosingWindow { get; private set; }

        protected ModifyOnWindowTViewModel()
            : this(null, null)
        {
        }

        protected ModifyOnWindowTViewModel(AfterSavingChanges onModifyCommandExecute, Action onCancel)
            : base(onModifyCommandExecute, onCancel)
        {
            OnClosingWindow = ModifyOnWindowTViewModel_OnClosingWindow;
        }

        protected abstract bool WasAddingTModelChanged();
        protected abstract bool WasEdittingTModelChanged();

        /// <summary>
        /// Окончание работы в окне: после сохранения изменений (true) или отмены (false)
        /// </summary>
        protected virtual void ModifyOnWindowTViewModel_OnFinishModify(bool changesHaveBeenMadeOrCanceled)
        {
            _IsModifyFinished = true;
            IsCloseView = true;
        }

        /// <summary>
        /// Asks the user what to do with the unsaved changes; true lets the window close.
        /// </summary>
        protected virtual bool ComplateAction()
        {
            return WindowActionsCompletion.Complate(Action, AddModifyTModel, SaveModifyTModel);
        }

        protected override void OnSave()
        {
            if (Action == ActionMode.Add ? AddModifyTModel() : SaveModifyTModel())
                ModifyOnWindowTViewModel_OnFinishModify(true);
        }

        protected override void OnCancel()
        {
            RaiseOnCancel();
            ModifyOnWindowTViewModel_OnFinishModify(false);
        }

        private bool ModifyOnWindowTViewModel_OnClosingWindow()
        {
            if (_IsModifyFinished)
                return true;

            IsFocusedToFinishEnter = true;
            bool wasChanged = Action == ActionMode.Add ? WasAddingTModelChanged()
                : Action == ActionMode.Edit && WasEdittingTModelChanged();
            return !wasChanged || ComplateAction();
        }
    }
}
