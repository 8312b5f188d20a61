using System;
using BaseLib.Services;
using Microsoft.Practices.Prism.Commands;
using ViewModelBaseSolutions.UIEntityHelper;

namespace ViewModelBaseSolutions.ModifyVM
{
    /// <summary>
    /// Просмотр записи, выбранной в списке, и её добавление/редактирование на той же панели:
    /// in View mode ModifyTModel is the record to view, after saving or cancelling the panel
    /// returns to it.
    /// </summary>
    public abstract class ViewAndModifyTViewModel<T> : ModifyTViewModel<T>
        where T : NotificationObjectWithDataErrorInfo
    {
        /// <summary>
        /// Добавить запись и сразу начать добавление следующей
        /// </summary>
        public DelegateCommand AplyCommand { get; private set; }

        protected ViewAndModifyTViewModel(AfterSavingChanges onModifyCommandExecute)
            : this(onModifyCommandExecute, null)
        {
        }

        protected ViewAndModifyTViewModel(AfterSavingChanges onModifyCommandExecute, Action onCancel)
            : base(onModifyCommandExecute, onCancel)
        {
            AplyCommand = new DelegateCommand(OnAply, () => Action == ActionMode.Add);
            PropertyChanged += (sender, e) => { if (e.PropertyName == "Action") AplyCommand.RaiseCanExecuteChanged(); };
        }

        protected abstract T GetTModelForViewing();

        public void Initialize_ActionView()
        {
            ModifyTModel = GetTModelForViewing();
            Action = ActionMode.View;
        }

        protected override void OnSave()
        {
            if (Action == ActionMode.Add ? AddModifyTModel() : SaveModifyTModel())
                Initialize_ActionView();
        }

        protected override void OnCancel()
        {
            Initialize_ActionView();
            RaiseOnCancel();
        }

        private void OnAply()
        {
            if (AddModifyTModel())
                Initialize_ActionAdd();
        }
    }
}
