/*
 * Supplies a process-wide status date and opens the module's dialogs. Module keeps one static
 * delegate: InitializeCheckStatusDateMethod stores it, and CheckStatusDate falls back to today
 * whenever no delegate is stored or the delegate returns null. Each static method of ViewCreator
 * builds a new window and attaches an object made from its arguments: a view model as DataContext,
 * or report data as ReportData. It then shows the window modally with ShowDialog, so the caller
 * waits until the dialog closes. The dialog result is discarded. Add and edit dialogs pass the
 * caller's onCommitChanges callback on to the view model instead.
 */
using System;

using System.Collections.Generic;
using System.Windows;

using BaseLib;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.Commands;
using UI;
using HSEQModule.Views;
using HSEQModule.Views.Inspections;
using HSEQModule.Views.Plan;
using HSEQModule.Views.Directories;
using HSEQModule.Reports;
using HSEQModule.ViewModels.Inspections;
using HSEQModule.UI;
using System.Windows.Data;
using EQUIPAGEModule.ViewModels;
using HSEQModule.ViewModels.Directories;
using HSEQModule.ViewModels.Plan;
using HSEQModule.UI.Directories;
using HSEQModule.Views.Inspections.Observation;

namespace HSEQModule
{
    public class Module
    {
        /// <summary>
        /// Shared by all callers and null until first registered; each registration replaces the
        /// previous delegate rather than adding to it.
        /// </summary>
        private static Func<DateTime?> _GetCheckStatusDate;
        /// <summary>
        /// The registered provider's date; otherwise today's date, read afresh on every get, so it
        /// never returns null and rolls over at midnight within a session.
        /// </summary>
        public static DateTime? CheckStatusDate
        {
            get { return GetCheckStatusDate() ?? DateTime.Today; }
        }
        /// <summary>
        /// Returns null in two cases, no registered provider or a provider that itself returns
        /// null, and CheckStatusDate treats both alike.
        /// </summary>
        private static DateTime? GetCheckStatusDate()
        {
            return _GetCheckStatusDate != null ? _GetCheckStatusDate() : null;
        }

        /// <summary>
        /// The last call wins, and passing null brings back the today's-date fallback.
        /// </summary>
        public static void InitializeCheckStatusDateMethod(Func<DateTime?> getCheckStatusDate)
        {
            _GetCheckStatusDate = getCheckStatusDate;
        }
    }

    /// <summary>
    /// Holds no state: every call creates a fresh view and view model, so nothing carries over from
    /// one opening to the next.
    /// </summary>
    public class ViewCreator
    {
        #region FleetInspectionsView

        public static void FleetInspectionsView_Show()
        {
            var view = new InspectionsView();
            // The fleet, vessel and company-audit dialogs use the same window and view model and
            // differ only in these arguments: true and null here, true and a one-ship list for a
            // vessel, false and null for company audits.
            view.DataContext = new InspectionsViewModel(true, null);

            // ShowDialog blocks until the window closes, and its return value is ignored.
            view.ShowDialog();
        }
        public static void VesselInspectionsView_Show(Ship ship)
        {
            var view = new InspectionsView();
            // The ship is wrapped in a new single-element list without a null check, so a null
            // ship gives a list that holds one null.
            view.DataContext = new InspectionsViewModel(true, new List<Ship> { ship });

            view.ShowDialog();
        }
        public static void CompanyAuditsView_Show()
        {
            var view = new InspectionsView();
            view.DataContext = new InspectionsViewModel(false, null);

            view.ShowDialog();
        }

        /// <summary>
        /// forFleet is passed unchanged to the view model.
        /// </summary>
        public static void HistoryView_Show(bool forFleet)
        {
            var view = new HistoryView();
            view.DataContext = new HistoryViewModel(forFleet);

            view.ShowDialog();
        }

        public static void InspectorsView_Show()
        {
            var view = new InspectorsView();
            view.DataContext = new InspectorsViewModel();

            view.ShowDialog();
        }

        public static void FleetInspectionNamesView_Show()
        {
            var view = new InspectionNamesView();
            // Fleet and company inspection names share this window and view model, and only this
            // flag differs.
            view.DataContext = new InspectionNamesViewModel(true);

            view.ShowDialog();
        }
        public static void CompanyInspectionNamesView_Show()
        {
            var view = new InspectionNamesView();
            view.DataContext = new InspectionNamesViewModel(false);

            view.ShowDialog();
        }
        #endregion

        #region InspectionResultsView
        public static void InspectionResultsView_ShowForAdd(bool isForFleet, Action<UI_Inspection> onCommitChanges)
        {
            var view = new InspectionView();
            // Add and edit share InspectionView and InspectionViewModel, and this add overload
            // takes no existing inspection.
            view.DataContext = new InspectionViewModel(isForFleet, onCommitChanges);

            view.ShowDialog();
        }
        public static void InspectionResultsView_ShowForView(bool isForFleet, UI_Inspection inspection)
        {
            var view = new InspectionOnlyView();
            // The read-only path uses its own window and view model and takes no commit callback.
            view.DataContext = new InspectionForLookViewModel(isForFleet, inspection);

            view.ShowDialog();
        }
        public static void InspectionResultsView_ShowForEdit(bool isForFleet, UI_Inspection inspection, Action<UI_Inspection> onCommitChanges)
        {
            var view = new InspectionView();
            view.DataContext = new InspectionViewModel(isForFleet, inspection, onCommitChanges);

            view.ShowDialog();
        }
        #endregion

        #region InspectionPlanView
        public static void InspectionPlanView_Show()
        {
            var view = new InspectionPlanView();
            view.DataContext = new InspectionPlanViewModel();

            view.ShowDialog();
        }
        #endregion

        #region Reports
        public static void ReportInspectionPlanView_Show(int year, UI_InspectionName inspectionName, ListCollectionView planList)
        {
            var view = new ReportInspectionPlanView();
            // Reports set ReportData on the view, not DataContext. The caller's own
            // ListCollectionView instance is handed to the report data along with the year and
            // name.
            view.ReportData = new ReportInspectionPlan_Data(year, inspectionName, planList);

            view.ShowDialog();
        }
        public static void ReportInspectionStatusView_Show(bool forFleet, InspectionFilterConditionViewModel filterConditionVM)
        {
            var view = new ReportInspectionStatusView();
            // The report data receives the filter view model object itself, not a copy of its
            // current values.
            view.ReportData = new ReportInspectionStatus_Data(forFleet, filterConditionVM);

            view.ShowDialog();
        }
        public static void ReportInspectionView_Show(bool forFleet, UI_Inspection inspection)
        {
            var view = new ReportInspectionView();
            // The forFleet flag and the inspection go straight to the report data.
            view.ReportData = new ReportInspection_Data(forFleet, inspection);

            view.ShowDialog();
        }
        #endregion

        #region ObservationView
        public static void ObservationView_ShowForAdd(bool isForFleet, UI_Inspection inspection, Action<UI_Observation> onCommitChanges, int nextObservationNumber)
        {
            var view = new ObservationModifyView();
            // The caller computes nextObservationNumber, and this method passes it on unchanged.
            view.DataContext = new ObservationFullModifyViewModel(isForFleet, inspection, onCommitChanges, nextObservationNumber);

            view.ShowDialog();
        }
        public static void ObservationView_ShowForView(bool isForFleet, UI_Observation observation)
        {
            var view = new ObservationView();
            // The view-only path needs no inspection and no callback.
            view.DataContext = new ObservationViewModel(isForFleet, observation);

            view.ShowDialog();
        }
        public static void ObservationView_ShowForEdit(bool isForFleet, UI_Observation observation, UI_Inspection inspection, Action<UI_Observation> onCommitChanges)
        {
            // The window is built before the module check, so if that check throws, for example on
            // a null inspection under the Ship module, the window is never shown. Adding always
            // uses the full view model, while editing chooses between two.
            var view = new ObservationModifyView();
            // Only under the Ship module, and only for an inspection whose InspectionState is
            // not Edit, does the limited view model apply. Thanks to &&, inspection is read only
            // in the Ship case.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship && inspection.InspectionState != UI_InspectionState.Edit)
                view.DataContext = new ObservationLimitModifyViewModel(isForFleet, observation, inspection, onCommitChanges);
            else
                view.DataContext = new ObservationFullModifyViewModel(isForFleet, observation, inspection, onCommitChanges);

            // For example, under the Ship module with a state other than Edit, the dialog gets the
            // limited model. Any other module, or the Edit state, gives the full model.
            view.ShowDialog();
        }
        #endregion

    }
}
