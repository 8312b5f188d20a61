/*
 * Edits a job order item on the vessel side through a working copy, then writes that copy back to
 * the caller's item on save. GetTModelForEditing copies the source into a new item,
 * WasEdittingTModelChanged compares the copy with the source, and Save copies the fields back. The
 * constructor also builds PlanDate_BlackOutDates, so that plan dates earlier than the job's
 * smallest recorded plan date are blocked. When the base raises OnModifyCommandExecute, the
 * caller's callback receives the source item in edit mode.
 */
using System;
using System.Windows.Controls;
using System.Collections.Generic;


using BaseLib;

using ViewModelBaseSolutions.ModifyVM;

using PMSModule.UI.Requisition;


using PMSModule.ViewModels.Fleet.VesselCatalogue;
using PMSModule.UI.Job;

using PMSModule.UIEntities;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Job
{
    internal class RequisitionItemJobVesselEditViewModel : ModifyOnWindowTEntityViewModel<UI_JobOrderItem>
    {
        UI_JobOrderItem _ItemForEditSource { get; set; }

        public List<CalendarDateRange> PlanDate_BlackOutDates { get; private set; }
        #region конструкторы, деструкторы

        AfterSavingChanges _AfterSavingChanges { get; set; }
        public RequisitionItemJobVesselEditViewModel(UI_JobOrderItem itemForEdit, AfterSavingChanges afterSavingChanges)
            : base(null, null)
        {
            _ItemForEditSource = itemForEdit;
            _AfterSavingChanges = afterSavingChanges;
            OnModifyCommandExecute += new AfterSavingChanges(RequisitionItemModifyViewModel_OnModifyCommandExecute);
            Initialize_ActionEdit();
            InitializeVM(itemForEdit);
        }
        #endregion

        #region private методы инициализации

        private void InitializeVM(UI_JobOrderItem itemForEdit)
        {
            SetPlanDate_BlackOutDates(itemForEdit);
        }
        private void SetPlanDate_BlackOutDates(UI_JobOrderItem jobOrderItem)
        {
            // A separate UI_Job is built from the item's job, and the history lookup works on that
            // object.
            UI_Job currentJob = new UI_Job(jobOrderItem.Job);

            PlanDate_BlackOutDates = new List<CalendarDateRange>();
            // Example: if the smallest plan date is the 10th, the blackout range ends on the 9th,
            // so the 10th itself stays selectable; with no plan date the list stays empty and
            // nothing is blocked.
            DateTime? smallestJobPlanDate = JobPlanHistoryManager.GetSmallestJobPlanDate(currentJob);
            if (smallestJobPlanDate != null)
                PlanDate_BlackOutDates.Add(new CalendarDateRange() { End = smallestJobPlanDate.Value.AddDays(-1) });

            // The list is replaced rather than filled in place, so bound calendars are notified
            // explicitly.
            RaisePropertyChanged(() => PlanDate_BlackOutDates);
        }

        #endregion
        #region protected методы
        protected override UI_JobOrderItem GetTModelForAdding()
        {
            throw new System.NotSupportedException();
        }
        protected override UI_JobOrderItem GetTModelForEditing()
        {
            UI_JobOrderItem itemForEdit = new UI_JobOrderItem();
            itemForEdit.CopyFieldForEditing(_ItemForEditSource);

            return itemForEdit;
        }

        protected override bool Add(UI_JobOrderItem obj) { throw new System.NotSupportedException(); }
        protected override bool Save(UI_JobOrderItem obj,out bool changesHaveBeenMade)
        {
            // Save always succeeds; whether anything changed depends only on what
            // CopyFieldForEditing reports while copying back into the source.
            changesHaveBeenMade = _ItemForEditSource.CopyFieldForEditing(obj);
            return true;
        }


        protected override bool WasEdittingTModelChanged()
        {
            // The copy counts as changed when it no longer matches the source it was copied from.
            return !ModifyTModel.CompareInitialDataForEditing(_ItemForEditSource);
        }
        #endregion

        #region private методы

        #region за событиями ViewModel
        private void RequisitionItemModifyViewModel_OnModifyCommandExecute(UI_JobOrderItem newObject)
        {
            if (_AfterSavingChanges == null)
                return;

            // Only in Add mode does the callback get the new object; in edit mode it gets the
            // source, which Save has already updated.
            if (this.Action == BaseLib.Services.ActionMode.Add)
                _AfterSavingChanges.Invoke(newObject);
            else
                _AfterSavingChanges.Invoke(_ItemForEditSource);
        }

        #endregion

        #endregion

        #region Delegates
        public delegate bool LoadFilters();
        #endregion
    }
}
