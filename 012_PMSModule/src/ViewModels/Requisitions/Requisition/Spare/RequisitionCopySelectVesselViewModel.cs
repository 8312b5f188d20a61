/*
 * Dialog view model that copies one requisition to each vessel the user checks in an embedded
 * vessel picker. The vessel list is not loaded at construction; it loads only when
 * LoadAllVesselList is called. CopyCommand builds one RequisitionCreatingAndEditingViewModel per
 * checked ship, passing the comment flag and the commit callback, and calls Copy on each. Both
 * commands close the window through IsCloseView. The window-closing hook cancels any vessel load
 * still running in the picker.
 */
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services;
using Shared.ViewModels.Panels;
using System;
using System.Collections.Generic;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.Items;
using MVVMHelper.WindowExtension;

namespace PMSModule.ViewModels.Requisitions.Requisition.Spare
{
    /// <summary>
    /// ViewModel for RequisitionCopySelectVesselView.xaml
    /// </summary>
    class RequisitionCopySelectVesselViewModel : NotificationObject
    {
        #region Bindings
        #region Copy Comments
        /// <summary>
        /// Read directly by OnCopyReq_Executed, so every copy uses the checkbox value at the moment
        /// Copy is pressed.
        /// </summary>
        private bool _isCopyWhithComment = false;
        public bool IsCopyWhithComment
        {
            get { return _isCopyWhithComment; }
            set
            {
                _isCopyWhithComment = value;
                RaisePropertyChanged(() => this.IsCopyWhithComment);
            }
        }
        #endregion

        #region CancelCommand
        public DelegateCommand CancelCommand { get; private set; }
        #endregion

        #region CopyCommand
        public DelegateCommand CopyCommand { get; private set; }
        #endregion

        #region ISCloseView
        /// <summary>
        /// Setting it to true signals the view to close; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool _IsCloseView;
        /// <summary>
        /// Свойство для того чтобы закрыть форму
        /// </summary>
        public bool IsCloseView
        {
            get { return _IsCloseView; }
            set { _IsCloseView = value; RaisePropertyChanged(() => this.IsCloseView); }
        }
        #endregion

        public SelectVesselViewModel SelectVesselViewModelVM { get; private set; }
        #endregion

        #region WindowExtension
        /// <summary>
        /// Starts null and is combined with _OnClosingWindow in the constructor.
        /// </summary>
        public ClosingWindowEventHandler OnClosingWindow { get; private set; }

        #endregion


        #region Fields
        private UI_Requisition _requisition;
        private Action<UI_Requisition> _onCommitChanges;
        #endregion

        #region Constructors
        /// <summary>
        /// Конструктор
        /// </summary>
        public RequisitionCopySelectVesselViewModel(UI_Requisition requisition, Action<UI_Requisition> onCommitChanges)
        {
            this._requisition = requisition;
            this._onCommitChanges = onCommitChanges;

            // Only the commands are created here; the picker built next has no vessels until
            // LoadAllVesselList runs.
            InitializeVM();
            SelectVesselViewModelVM = new SelectVesselViewModel();

            // *подписка на события WindowExtension           
            OnClosingWindow += _OnClosingWindow;

        }
        #endregion

        #region Methods

        private void InitializeVM()
        {
            this.CancelCommand = new DelegateCommand(OnCancelCommand_Executed);
            this.CopyCommand = new DelegateCommand(OnCopyReq_Executed);
        }

        public void LoadAllVesselList()
        {
            SelectVesselViewModelVM.LoadVesselList();
        }

        #region Definitions about commands
        /// <summary>
        /// Выполнение команды CancelCommand.
        /// Закрыие окна (возвратиться в предыдучее состояние)
        /// </summary>
        private void OnCancelCommand_Executed()
        {
            IsCloseView = true;
        }

        private void OnCopyReq_Executed()
        {
            // GetChecked returns null while the list has not loaded, and this fallback turns that
            // into a copy of nothing that just closes the window.
            var vessels = SelectVesselViewModelVM.GetChecked() ?? new List<Ship>();

            foreach (var ship in vessels)
            {
                    // Each ship gets its own editor view model built from the same source
                    // requisition, and Copy receives that view model's ModifyTModel; for example,
                    // three checked ships give three copies and a single success message.
                    var req = new RequisitionCreatingAndEditingViewModel(_requisition, _onCommitChanges, _isCopyWhithComment, ship);
                    req.Copy(req.ModifyTModel);
            }

            // The success message appears only when at least one vessel was checked, but the
            // window closes either way.
            if (vessels.Count > 0)
            {
                MsgInformation.Show(Properties.ResourcesMsg.mCopyReqSuccess);
            }

            IsCloseView = true;
        }
        #endregion

        #region WindowExtension
        /// <summary>
        /// *реализация метода OnClosingWindow
        /// </summary>
        /// <returns></returns>
        public bool _OnClosingWindow()
        { 
            // Cancels without requesting a restart, so the completed handler only hides the
            // waiting indicator; the method always returns true.
            SelectVesselViewModelVM.CancelWorking();

            return true;
        }
        #endregion
        #endregion
    }
}
