/*
 * Shows the list of template groups and drives a TemplateGroupModifyViewModel that does the add
 * and edit work. The list's current item is the selected group: each change re-evaluates Edit and
 * Delete and passes that group to the modify view model. The modify view model gets
 * TemplateGroupsList_Initialize as its callback, so it can rebuild the list after its changes,
 * optionally naming the group to select.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Managers;
using PMSModule.UI.UIEntities;
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace PMSModule.ViewModels.Template
{
    internal class TemplateGroupsViewModel : NotificationObject
    {
        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }

        private TemplateGroupModifyViewModel _TemplateGroupModifyVM;
        public TemplateGroupModifyViewModel TemplateGroupModifyVM
        {
            get { return _TemplateGroupModifyVM; }
            private set { _TemplateGroupModifyVM = value; RaisePropertyChanged(() => TemplateGroupModifyVM); }
        }

        private ListCollectionView _TemplateGroupsList;
        public ListCollectionView TemplateGroupsList
        {
            get { return _TemplateGroupsList; }
            private set { _TemplateGroupsList = value; RaisePropertyChanged(() => TemplateGroupsList); }
        }

        /// <summary>
        /// Null while the list is not built yet or when it has no current item.
        /// </summary>
        private UI_TGroup CurrentTemplateGroup
        {
            get { return TemplateGroupsList?.CurrentItem as UI_TGroup; }
        }

        public TemplateGroupsViewModel()
        {
            AddNewCommand = new DelegateCommand(OnAddNew);
            // Edit and Delete are enabled only with a current group;
            // TemplateGroupsList_CurrentChanged re-raises their CanExecuteChanged.
            EditCommand = new DelegateCommand(OnEdit, () => (CurrentTemplateGroup != null));
            DeleteCommand = new DelegateCommand(OnDelete, () => (CurrentTemplateGroup != null));
            // Must come after the commands and before TemplateGroupsList_Initialize, because the
            // current-changed handler raises the commands and calls into this view model.
            TemplateGroupModifyVM = new TemplateGroupModifyViewModel(TemplateGroupsList_Initialize);
            TemplateGroupsList_Initialize();
        }

        void TemplateGroupsList_Initialize(UI_TGroup templategroup = null)
        {
            // The old current group is captured before the list is replaced, so a rebuild tries to
            // keep the same selection; an explicit argument, as passed by the modify view model,
            // wins.
            UI_TGroup watchGroup = templategroup == null ? CurrentTemplateGroup : templategroup;
            List<UI_TGroup> list = TGroupManager.GetTGroupList();
            TemplateGroupsList = new ListCollectionView(list);
            // A new ListCollectionView already has its first item current (none when empty), before
            // the handler below is attached. So the handler is run once by hand to sync the commands
            // and TemplateGroupModifyVM.
            TemplateGroupsList_CurrentChanged(TemplateGroupsList, null);
            TemplateGroupsList.CurrentChanged += TemplateGroupsList_CurrentChanged;
            // Moving the current item here fires the handler just attached, updating commands and
            // the modify view model again.
            if (watchGroup != null) TemplateGroupsList.MoveCurrentTo(watchGroup);
        }

        private void TemplateGroupsList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();

            TemplateGroupModifyVM.TemplateGroup_CurrentChanged(CurrentTemplateGroup);
        }

        private void OnAddNew()
        {
            TemplateGroupModifyVM.ReadyToAdd();
        }

        private void OnEdit()
        {
            TemplateGroupModifyVM.ReadyToEdit();
        }

        private void OnDelete()
        {
            // Guards calls made while CanExecute is false.
            if (CurrentTemplateGroup == null) return;

            // The list is rebuilt only when the manager reports the delete as done.
            if (TGroupManager.Delete(CurrentTemplateGroup))
                TemplateGroupsList_Initialize();
        }
    }
}
