/*
 * Edits one template group in a panel that switches between View, Add and Edit modes. View shows
 * the group passed to TemplateGroup_CurrentChanged. Add and Edit work on a separate _ModifyTGroup,
 * which is either a new object or one returned by TGroupManager.GetTGroup. Save and Apply validate
 * that working object, persist it through TGroupManager and pass it to the callback given to the
 * constructor.
 */
using BaseLib.Services;
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Managers;
using PMSModule.UI.UIEntities;
using System;
using UIMessager.Services.Message;
using UIMessager.Properties;

namespace PMSModule.ViewModels.Template
{
    class TemplateGroupModifyViewModel : NotificationObject
    {
        private ActionMode _Action;
        private UI_TGroup _ModifyTGroup;
        private UI_TGroup _SourceTGroup;
        private bool _IsFocusedToStartModify;
        private Action<UI_TGroup> _onGroupChanged;

        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand AplyCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public ActionMode Action
        {
            get { return _Action; }
            private set
            {
                _Action = value;
                RaisePropertyChanged(() => Action);
                // CurrentTGroup is derived from Action, so the view must be told it changed as
                // well.
                RaisePropertyChanged(() => CurrentTGroup);
            }
        }
        /// <summary>
        /// In Add and Edit modes the view binds to the working object instead of the source group.
        /// </summary>
        public UI_TGroup CurrentTGroup { get { return Action == ActionMode.View ? _SourceTGroup : _ModifyTGroup; } }
        public bool IsFocusedToStartModify
        {
            get { return _IsFocusedToStartModify; }
            set { _IsFocusedToStartModify = value; RaisePropertyChanged(() => IsFocusedToStartModify); }
        }


        public TemplateGroupModifyViewModel(Action<UI_TGroup> onGroupChanged)
        {
            _onGroupChanged = onGroupChanged;

            SaveCommand = new DelegateCommand(OnSave);
            AplyCommand = new DelegateCommand(OnAply);
            CancelCommand = new DelegateCommand(OnCancel);
            Action = ActionMode.View;
        }
        public void TemplateGroup_CurrentChanged(UI_TGroup tGroup)
        {
            // Changing the selection drops any edit in progress; the working object is kept but no
            // longer shown.
            _SourceTGroup = tGroup;
            Action = ActionMode.View;
        }

        private bool Add()
        {
            if (!isValid())
                return false;

            // The callback runs only after a successful add. The mode stays Add, so OnAply can
            // reset the form for the next group.
            if (TGroupManager.AddTGroup(_ModifyTGroup))
            {
                if (_onGroupChanged != null)
                    _onGroupChanged(_ModifyTGroup);
                return true;
            }
            else return false;
        }
        private bool Save()
        {
            if (!isValid())
                return false;

            if (TGroupManager.SaveTGroup(_ModifyTGroup, out Boolean isChanged))
            {
                // When the callback is called, Action is left for the callback's side to change.
                // With no change or no callback, the panel simply returns to View.
                if (isChanged && _onGroupChanged != null)
                    _onGroupChanged(_ModifyTGroup);
                else Action = ActionMode.View;
                return true;
            }
            else return false;
        }


        private bool isValid()
        {
            // On invalid input, IsFocusedToStartModify sends focus back to the editor.
            if (!_ModifyTGroup.IsValid())
            {
                UIMessager.Services.Message.MsgError.Show(global::Resources.Properties.Resources.mErIncorrectInputDate);
                IsFocusedToStartModify = true;
                return false;
            }
            else
                return true;
        }
        public void ReadyToAdd()
        {
            _ModifyTGroup = new UI_TGroup();
            Action = ActionMode.Add;
            IsFocusedToStartModify = true;
        }
        public void ReadyToEdit()
        {
            // In View mode CurrentTGroup is _SourceTGroup, so this checks that a group is
            // selected.
            if (CurrentTGroup == null)
                return;

            _ModifyTGroup = TGroupManager.GetTGroup(_SourceTGroup);
            // If no group comes back, the mode stays as it was.
            if (_ModifyTGroup != null)
                Action = ActionMode.Edit;
            IsFocusedToStartModify = true;
        }

        private void OnSave()
        {
            // After an add through Save, the mode stays Add with the same object, whereas OnAply
            // starts a fresh group.
            if (Action == ActionMode.Add) Add(); else Save();
        }
        private void OnAply()
        {
            // Apply adds the group and, on success, clears the form for another new one.
            if (Add())
                ReadyToAdd();
        }
        private void OnCancel()
        {
            Action = ActionMode.View;
            RaisePropertyChanged(() => CurrentTGroup);
        }
    }
}
