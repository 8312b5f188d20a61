/*
 * Editable observation list for one inspection, shown in the inspection window. It extends the
 * base list panel with add, edit and delete commands whose buttons depend on the module and the
 * inspection's state. After each change it reloads the list and reports fresh counts through the
 * updateObservationCount callback. It can also copy a changed perform-to date or notification from
 * the inspection onto all its observations after a confirmation.
 */
using System;
using System.Windows;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using UIMessager.Services;
using Message = UIMessager.Services.Message;

using HSEQModule.Properties;
using HSEQModule.UI;
using HSEQModule.ViewModels.Services;
using BaseLib;

namespace HSEQModule.ViewModels.Inspections
{
    internal class ObservationListPanelForModifyViewModel : ObservationListPanelViewModel
    {
        #region fieldNProp
        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }

        /// <summary>
        /// Receives total count, closed count and whether an open observation is agreed in company,
        /// in that order.
        /// </summary>
        private Action<int, int, bool> _UpdateObservationCount;

        /// <summary>
        /// Null when nothing is selected or the current item isn't a UI_Observation; every command
        /// guard checks this.
        /// </summary>
        private UI_Observation CurrentObservation => (ObservationList != null) && (ObservationList.CurrentItem is UI_Observation) ? ObservationList.CurrentItem as UI_Observation : null;

        private bool _NeedScrolling;
        public bool NeedScrolling
        {
            get => _NeedScrolling;
            set
            {
                _NeedScrolling = value;
                RaisePropertyChanged(() => NeedScrolling);
            }
        }
        #endregion

        #region Visibility
        /// <summary>
        /// All three button flags are false with no inspection. Add shows in the company module
        /// unless the inspection is closed, elsewhere only in Edit; elsewhere edit is hidden once
        /// observations are closed, and delete needs the Edit state.
        /// </summary>
        public override bool CanViewAddButton => Inspection != null && ((AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company && Inspection.InspectionState != UI_InspectionState.InspectionClosed) || 
                                                                        (Inspection.InspectionState == UI_InspectionState.Edit));

        public override bool CanViewEditButton => Inspection != null && (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company || Inspection.InspectionState != UI_InspectionState.ObservationsClosed);

        public override bool CanViewDeleteButton => Inspection != null && (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company || Inspection.InspectionState == UI_InspectionState.Edit);
        #endregion

        #region constructor
        /// <summary>
        /// The base's parameterless constructor runs, so all setup is done here. Every command must
        /// exist before ObservationList_Initialize, because it calls the override below, which
        /// raises CanExecuteChanged on each.
        /// </summary>
        public ObservationListPanelForModifyViewModel(UI_Inspection inspection, bool isForFleet, Action<int, int, bool> updateObservationCount)
        {
            _UpdateObservationCount = updateObservationCount;
            Inspection = inspection;
            IsForFleet = isForFleet;

            //for Inspection
            AddNewCommand = new DelegateCommand(OnAddNew);

            //for Observation
            ViewCommand = new DelegateCommand(OnView, delegate { return CurrentObservation != null; });
            EditCommand = new DelegateCommand(OnEdit, delegate { return CurrentObservation != null; });
            DeleteCommand = new DelegateCommand(OnDelete, delegate { return CurrentObservation != null; });

            ObservationList_Initialize();
        }
        #endregion

        #region method
        /// <summary>
        /// Replaces the base handler without calling it, so ViewCommand and IsEditingEnable are
        /// refreshed here too.
        /// </summary>
        protected override void ObservationList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            ViewCommand.RaiseCanExecuteChanged();

            RaisePropertyChanged(() => IsEditingEnable);

            NeedScrolling = true;
        }

        #region command
        private void OnAddNew()
        {
            // The new number is one past the list size: with 3 observations it gets 4. Reload
            // refreshes the list after the save.
            ViewCreator.ObservationView_ShowForAdd(IsForFleet, Inspection, Reload, ObservationList.Count + 1); //new observation for current inspection
        }

        private void OnEdit()
        {
            ViewCreator.ObservationView_ShowForEdit(IsForFleet, CurrentObservation, Inspection, Reload);
        }

        private void OnDelete()
        {
            if (Message.MsgConfirm.Show(ResourcesMsg.mConfirmDelObservation) == MessageBoxResult.No)
                return;

            // The list reloads only when the service reports success.
            if (new ObservationService().DeleteAndCreateRemoveCommandForShip(CurrentObservation, Inspection.IdShip))
                Reload();
        }

        private void OnView()
        {
            ViewCreator.ObservationView_ShowForView(IsForFleet, CurrentObservation);
        }
        #endregion

        /// <summary>
        /// Rebuilds the list, selecting the given observation or keeping the current one, then
        /// reports counts. For example, 4 observations, one with a ClosedDate and one open and
        /// agreed in company, report (4, 1, true).
        /// </summary>
        public void Reload(UI_Observation observation = null)
        {
            ObservationList_Initialize(observation);

            //update observationCount in InspectionViewModel
            _UpdateObservationCount(
                ObservationList.Count,
                (ObservationList.SourceCollection as System.Collections.Generic.IList<UI_Observation>).Where(o => o.ClosedDate != null).Count(),
                (ObservationList.SourceCollection as System.Collections.Generic.IList<UI_Observation>).Any(o => o.IsAgreedInCompany && o.ClosedDate == null)); //hasApprovedObservations

            RaisePropertyChanged(() => IsEditingEnable);
        }

        /// <summary>
        /// When both values changed, one combined confirmation covers them; otherwise each changed
        /// value gets its own prompt, with null for the other. PerformToDate must have a value when
        /// isPerformToDateChanged is true, and Notification too in the combined case. The list is
        /// reloaded afterwards to show stored values.
        /// </summary>
        public void SetDataFromInspection(bool isPerformToDateChanged, bool isNotificationChanged)
        {
            if (isPerformToDateChanged && isNotificationChanged)
            {
                setPerformToDateAndNotificationIfNeed(
                    string.Format(Properties.ResourcesMsg.mConfirmSetPerformDateAndNotificationForObservations, Inspection.PerformToDate.Value.ToString("dd.MM.yyyy"), Inspection.Notification.Value),
                    Inspection.PerformToDate,
                    Inspection.Notification);
            }
            else
            {
                if (isPerformToDateChanged)
                    setPerformToDateAndNotificationIfNeed(
                        string.Format(Properties.ResourcesMsg.mConfirmSetPerformToDateForObservations, Inspection.PerformToDate.Value.ToString("dd.MM.yyyy")),
                        Inspection.PerformToDate,
                        null);

                if (isNotificationChanged)
                    setPerformToDateAndNotificationIfNeed(
                        string.Format(Properties.ResourcesMsg.mConfirmSetNotificationForObservations, Inspection.Notification),
                        null,
                        Inspection.Notification);
            }

            if (isPerformToDateChanged || isNotificationChanged)
                ObservationList_Initialize();
        }

        /// <summary>
        /// Does nothing for an empty list or when the user answers No; otherwise saves the values
        /// for every listed observation in one service call.
        /// </summary>
        private void setPerformToDateAndNotificationIfNeed(string msgTxt, DateTime? performToDate, int? notification)
        {
            if (ObservationList.Count <= 0)
                return;
            if (Message.MsgConfirm.Show(msgTxt) == MessageBoxResult.No)
                return;

            bool isSaveEverythingOk = new ObservationService().SavePerformToDateAndNotification(ObservationList.SourceCollection as System.Collections.Generic.List<UI_Observation>, performToDate, notification);
        }

        /// <summary>
        /// The button flags are computed, so the owner calls this after the inspection's state
        /// changes to make bindings re-read them.
        /// </summary>
        public void UpdateVisibility()
        {
            RaisePropertyChanged(() => CanViewAddButton);
            RaisePropertyChanged(() => CanViewEditButton);
            RaisePropertyChanged(() => CanViewDeleteButton);
        }
        #endregion
    }
}
