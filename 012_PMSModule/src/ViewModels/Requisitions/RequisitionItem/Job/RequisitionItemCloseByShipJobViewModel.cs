/*
 * Closes one job order item of a requisition on the ship side by carrying out its job through an
 * ExecuteJobViewModel. GetTModelForEditing reloads the item by Id and builds ExecuteJobVM for that
 * job and plan. Save marks the item Closed, hands it to ExecuteJobVM and reports success from that
 * execution. When the base raises OnModifyCommandExecute, the execution date is written back to
 * the caller's item as the closing date and the caller's callback runs. Save and the handler both
 * rely on ExecuteJobVM having been built by GetTModelForEditing, and adding is not supported.
 */
using System;


using DBServices.PMS.Requisition;

using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.Services;

using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using PMSModule.ViewModels.Services.Jobs;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance;
using PMSModule.UIEntities;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Job
{
    internal class RequisitionItemCloseByShipJobViewModel : ModifyOnWindowTEntityViewModel<UI_JobOrderItem>
    {
        #region поля vm
        ExecuteJobViewModel _ExecuteJobVM { get; set; }
        public ExecuteJobViewModel ExecuteJobVM
        {
            get { return _ExecuteJobVM; }
            set 
            { 
                _ExecuteJobVM = value;
                RaisePropertyChanged(() => ExecuteJobVM);
            }
        }
        #endregion
        #region private поля

        UI_JobOrderItem _ItemForEditSource { get; set; }
 
        UI_Requisition _Requisition { get; set; }
        DateTime defaultCloseDate;

        Action<UI_JobOrderItem> _DoingAfterItemClosed;
        #endregion

        #region конструкторы, деструкторы
        public RequisitionItemCloseByShipJobViewModel(UI_JobOrderItem itemForEdit, UI_Requisition requisition, Action<UI_JobOrderItem> doingAfterItemClosed)
            : base(null, null)
        {
            _ItemForEditSource = itemForEdit;
            _Requisition = requisition;
            // Using += on the still-null field just stores the callback, and a null argument
            // leaves the field null, which the closing handler checks before invoking.
            _DoingAfterItemClosed += doingAfterItemClosed;
            OnModifyCommandExecute += new AfterSavingChanges(RequisitionItemCloseByShipJobViewModel_OnModifyCommandExecute);
            Initialize_ActionEdit();
        }
        #endregion

        #region protected методы

        protected override UI_JobOrderItem GetTModelForAdding() { throw new NotSupportedException(); }
        protected override UI_JobOrderItem GetTModelForEditing()
        {
            // The item is reloaded from the service rather than edited in place, so the caller's
            // instance changes only later, through CopyFieldForClosing in the closing handler.
            UI_JobOrderItem tModelForEditing = new JobOrderItemService().GetByIdForEditingByShip(_ItemForEditSource.Id);
            
            
            UI_Job job = new UI_Job(tModelForEditing.Job.Id);
            UI_JobPlan jobPlan = new UI_JobPlan(tModelForEditing.JobPlan.Id);

            // The callback ignores its counter flag and always routes to
            // AfterSuccessfulJobExecuting.
            ExecuteJobVM = new ExecuteJobViewModel(job, jobPlan, (wasCounterValueUpdate) =>
            {
                AfterSuccessfulJobExecuting();
            });
            return tModelForEditing;
        }

        protected override bool Add(UI_JobOrderItem obj) { throw new NotSupportedException(); }
        protected override bool Save(UI_JobOrderItem obj,out bool changesHaveBeenMade)
        {
            // The Closed status is set before execution, so the item handed to ExecuteJobVM
            // already carries it; both the return value and changesHaveBeenMade mirror
            // successExecuteJob, so a failed execution reports no change.
            obj.Status = OrderItemStatus.Closed;

            ExecuteJobVM.JobOrderItem = obj;
            ExecuteJobVM.OnExecuteCommand_Executed();
            changesHaveBeenMade = ExecuteJobVM.successExecuteJob;
            return changesHaveBeenMade;
        }

        protected override bool WasEdittingTModelChanged()
        {
            // A positive NumberClosed on its own counts as a change, even when no other property
            // was edited.
            if (ModifyTModel.NumberClosed > 0)
                return true;

            if (ExecuteJobVM != null && ExecuteJobVM.WasChanged())
                return true;

            return ModifyTModel.WasPropertiesValuesChanged;
        }
        protected override bool ComplateAction()
        {
            return WindowActionsCompletion.Complate(SaveModifyTModel, PMSModule.Properties.ResourcesMsg.mWarnDoClosingItem);
        }

        

        #endregion

        #region private методы

        #region за событиями ViewModel
        private void RequisitionItemCloseByShipJobViewModel_OnModifyCommandExecute(UI_JobOrderItem newObject)
        {
            // The closing date is the job history record's execute date, not the current date; the
            // callback then receives the object from the event, not the source item.
            ModifyTModel.DateClosed = ExecuteJobVM.JobHistoryRecord.ExecuteDate;
            _ItemForEditSource.CopyFieldForClosing(ModifyTModel);

            if (_DoingAfterItemClosed != null)
                _DoingAfterItemClosed(newObject);
        }
        #endregion
        private void AfterSuccessfulJobExecuting()
        {
            // IsOneTime must have a value here, and because of the short-circuit the confirmation
            // appears only for one-time jobs; a Yes answer stops the job without further prompts.
            if (_ItemForEditSource.Job.IsOneTime.Value &&
                UIMessager.Services.Message.MsgConfirm.Show(PMSModule.Properties.ResourcesMsg.mConfirmStopOneTimeJob) == System.Windows.MessageBoxResult.Yes)
            {
                UI_Job job = new UI_Job(_ItemForEditSource.Job);

                JobHistoryRecordService jobHistoryRecordService = new JobHistoryRecordService();
                jobHistoryRecordService.StopJob(job, false);
            }
        }
        #endregion
    }
}
