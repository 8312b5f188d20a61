/*
 * Opens a requisition in a create, edit, process or copy editor, picking the editor from the
 * requisition kind, its status and whether the app runs as the company module. Each constructor
 * stores its choice in RequisitionModifyByModuleVM, and every other member delegates to that
 * object. Each constructor also attaches SaveAndReloadRequisition to
 * PrepareRequisitionToPrintForm, so any unsaved changes go through a save-or-abort step before
 * printing.
 */
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.Requisition.Job;
using PMSModule.ViewModels.Requisitions.Requisition.Spare;
using System;
using System.Windows;
using UIMessager.Services.Message;
using DBServices.PMS.Requisition;

namespace PMSModule.ViewModels.Requisitions.Requisition
{
    internal class RequisitionModifyViewModel : RequisitionBaseViewModel
    {
        public RequisitionModifyBaseViewModel RequisitionModifyByModuleVM { get; private set; }

        /// <summary>
        /// The base class reads the edited requisition through this override, so it reflects
        /// whichever editor the constructor picked. Each constructor either assigns
        /// RequisitionModifyByModuleVM or throws, so this property is never read while it is unset.
        /// </summary>
        protected override UI_Requisition _CurrentRequisition { get { return RequisitionModifyByModuleVM.ModifyTModel; } }

        public RequisitionModifyViewModel(RequisitionKind requisitionKind, Action<UI_Requisition> onCommitChanges)
        {
            // For a new requisition, only the Job kind depends on the module: the ship module gets
            // the ship job editor and the company module throws. All other kinds use the general
            // editor in both modules.
            if (requisitionKind == RequisitionKind.Job)
            {
                if (!IsCompanyModule)
                    RequisitionModifyByModuleVM = new RequisitionCreatingAndEditingByShipJobViewModel(onCommitChanges);
                else
                    throw new Exception("Inner exeption: Requisition creating is not avaible in current project module!");
            }
            else
                RequisitionModifyByModuleVM = new RequisitionCreatingAndEditingViewModel(onCommitChanges);
            PrepareRequisitionToPrintForm += SaveAndReloadRequisition;
        }

        public RequisitionModifyViewModel(UI_Requisition requisition, Action<UI_Requisition> onCommitChanges)
        {
            if (!IsCompanyModule)
            {
                if (requisition.Kind == RequisitionKind.Job)
                    RequisitionModifyByModuleVM = new RequisitionCreatingAndEditingByShipJobViewModel(requisition, onCommitChanges);
                else
                    RequisitionModifyByModuleVM = new RequisitionCreatingAndEditingViewModel(requisition, onCommitChanges);
            }
            else
            {
                // Job requisitions opened in the company module always go to the company job
                // processing editor, whatever their status.
                if (requisition.Kind == RequisitionKind.Job)
                    RequisitionModifyByModuleVM = new RequisitionProcessByCompanyJobViewModel(requisition, onCommitChanges);
                else
                {
                    // A non-job requisition that is still in the Creating status stays editable as
                    // a draft in the company module; any later status opens the company processing
                    // editor.
                    if (requisition.Status == UIRequisitionStatus.Creating)
                        RequisitionModifyByModuleVM = new RequisitionCreatingAndEditingViewModel(requisition, onCommitChanges);
                    else
                        RequisitionModifyByModuleVM = new RequisitionProcessByCompanyViewModel(requisition, onCommitChanges);
                }
            }
            PrepareRequisitionToPrintForm += SaveAndReloadRequisition;
        }

        private bool SaveAndReloadRequisition()
        {
            // The three-valued answer maps to the result as follows. Null aborts with false. False
            // means nothing needs saving and returns true. True asks the user, and only a Yes
            // leads to the save, whose own result is returned; No returns false.
            bool? res = RequisitionModifyByModuleVM.IsRequisitionRequiredSaving();

            if (!res.HasValue)
                return false;
            
            if (!res.Value)
                return true;
            
            if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmSaveReq) == MessageBoxResult.Yes)
                return RequisitionModifyByModuleVM.SaveAndReloadRequisition();
            return false;
        }

        /// <summary>
        /// Used for copying. The flag and a null are passed straight to the general editor. Job
        /// requisitions cannot be copied and throw.
        /// </summary>
        public RequisitionModifyViewModel(UI_Requisition requisition, Action<UI_Requisition> onCommitChanges, bool isCopyWhithComment)
        {
            if (requisition.Kind == RequisitionKind.Job)
            {
                throw new Exception("Inner exeption: Requisition copying for job is not avaible in current project module!");
            }
            else
                RequisitionModifyByModuleVM = new RequisitionCreatingAndEditingViewModel(requisition, onCommitChanges, isCopyWhithComment, null);
            PrepareRequisitionToPrintForm += SaveAndReloadRequisition;
        }
    }
}
