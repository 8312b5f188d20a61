/*
 * Edits one template in a dialog and saves it through TGroupManager. The constructor wires the
 * commands, then loads the group choices and a UI copy of the given template; if either load step
 * fails it sets IsClosedWindow so the window closes at once. Save validates the template, stores
 * it, and calls the caller's reload action only when the manager reports the save as an add. On
 * window closing, pending changes are routed through FormActionsCompletion with Save as the save
 * step.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
using DBServices;
using DBServices.PMS;
using MVVMHelper;
using BaseLib.Services;
using Shared.Services;
using System.Windows.Data;
using PMSModule.Managers;
using UIMessager.Services.Message;

namespace PMSModule.ViewModels.Template
{
    /// <summary>
	/// Edit Template ViewModel
	/// </summary>
    public class TemplateEditViewModel : NotificationObject
    {
        /// <summary>
        /// Save Command Execution
        /// </summary>   
        public DelegateCommand SaveCommand { get; private set; }
        /// <summary>
        /// Cancel Command Execution
        /// </summary>
        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Assigned a method, not a command object; its bool result comes from
        /// ClosingWindowCommand_Executed and is true whenever there are no changed properties.
        /// </summary>
        public MVVMHelper.WindowExtension.ClosingWindowEventHandler ClosingWindowCommand { get; private set; }

        private ListCollectionView _GroupList;
        public ListCollectionView GroupList
        {
            get { return _GroupList; }
            set { _GroupList = value; RaisePropertyChanged(() => GroupList); }
        }

        private PMSModule.UI.UIEntities.UI_Template _CurrentTemplate;
        public PMSModule.UI.UIEntities.UI_Template CurrentTemplate
        {
            get { return _CurrentTemplate; }
            set { _CurrentTemplate = value; RaisePropertyChanged(() => CurrentTemplate); }
        }

        /// <summary>
        /// Every exit path here closes the window by setting this to true: failed load, successful
        /// save and cancel.
        /// </summary>
        private bool _IsClosedWindow;
        public bool IsClosedWindow
        {
            get { return _IsClosedWindow; }
            set { _IsClosedWindow = value; RaisePropertyChanged(() => IsClosedWindow); }
        }

        private bool _IsFocusedName;
        public bool IsFocusedName
        {
            get { return _IsFocusedName; }
            set { _IsFocusedName = value; RaisePropertyChanged(() => IsFocusedName); }
        }

        private bool _IsFocusedBtn;
        public bool IsFocusedBtn
        {
            get { return _IsFocusedBtn; }
            set { _IsFocusedBtn = value; RaisePropertyChanged(() => IsFocusedBtn); }
        }

        /// <summary>
        /// Run after a successful save only when that save added a template; may be null, which
        /// Save checks.
        /// </summary>
        Action _afterChange;

        /// <summary>
        /// Load's bool result is dropped; a failed load shows up only as IsClosedWindow being set.
        /// </summary>
        public TemplateEditViewModel(PMS_Template sourceTemplate, Action ReLoadTmpList)
        {
            InitializeVM();
            Load(sourceTemplate);
            _afterChange = ReLoadTmpList;
        }

        private void InitializeVM()
        {
            SaveCommand = new DelegateCommand(SaveCommand_Executed);
            CancelCommand = new DelegateCommand(CancelCommand_Executed);
            ClosingWindowCommand = ClosingWindowCommand_Executed;
        }

        /// <summary>
        /// Returns false and requests closing when the template cannot be obtained, so later code
        /// can find CurrentTemplate null.
        /// </summary>
        private bool Load(PMS_Template sourceTemplate)
        {
            List<EntityItem<PMS_TGroup>> entitiItems = TGroupManager.GetTGroupsItems();
            GroupList = new ListCollectionView(entitiItems);

            if (GroupList == null)
            {
                IsClosedWindow = true;
                return false;
            }

            // CurrentTemplate is a separate UI entity built from sourceTemplate, not
            // sourceTemplate itself.
            CurrentTemplate = TGroupManager.GetTemplate(sourceTemplate);

            if (CurrentTemplate == null)
            {
                IsClosedWindow = true;
                return false;
            }

            return true;
        }

        private void SaveCommand_Executed()
        {
            if (Save())
            {
                IsClosedWindow = true;
            }
        }

        private bool Save()
        {
            // Invalid input keeps the window open: an error message is shown, focus goes to the
            // name field and false stops the save.
            if (!CurrentTemplate.IsValid())
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                IsFocusedName = true;
                return false;
            }

            bool isTemplateAdd;
            // isTemplateAdd is filled by the manager and later decides whether the caller's list
            // is reloaded.
            bool isSaveResult = TGroupManager.SaveTemplate(CurrentTemplate, out isTemplateAdd);

            // A failed save returns false without a message here, so the window stays open.
            if (!isSaveResult)
                return false;

            if (_afterChange != null && isTemplateAdd)
                _afterChange();

            return true;
        }

        private void CancelCommand_Executed()
        {
            IsClosedWindow = true;
        }

        private bool ClosingWindowCommand_Executed()
        {
            IsFocusedBtn = true;

            // The null check covers a failed Load; unchanged templates let the close go ahead with
            // true.
            if (CurrentTemplate != null && CurrentTemplate.WasPropertiesValuesChanged)
                return FormActionsCompletion.Complate(ActionMode.Add, null, Save);

            return true;
        }
    }
}
