/*
 * Supplies the viewer control for the single-inspection report and the data object bound to it.
 * ReportInspectionView only exposes its reportViewer control to the ReportForm base through the
 * ReportViewer override. ReportInspection_Data collects everything the report shows in its
 * constructor: title, vessel name, the inspection's observations, and the total and closed counts.
 * Nothing is recalculated afterwards, so the counts describe the observations as loaded at
 * construction.
 */
using BaseLib;
using DBServices.HSEQ;
using HSEQModule.UI;
using HSEQModule.ViewModels.Services;
using ReportsHelper;
using System;
using System.Linq;
using ViewModelBaseSolutions.UIEntityHelper;

namespace HSEQModule.Reports
{
    public partial class ReportInspectionView : ReportForm
    {
        protected override TReportViewer ReportViewer { get { return reportViewer; } }

        public ReportInspectionView()
        {
            InitializeComponent();
        }
    }

    class ReportInspection_Data : BaseLib.Services.NotifyPropertyChanged
    {
        private UI_Inspection _Inspection;
        private bool _IsForFleet;
        private int _ObservationListCount;
        private int _ObservationListClosedCount;
        private System.Collections.ObjectModel.ObservableCollection<UI_Observation> _ObservationList;

        public string VesselName { get; set; }
        public string WindowName { get; set; }

        public UI_Inspection Inspection
        {
            get { return _Inspection; }
            set
            {
                _Inspection = value;
                RaisePropertyChanged(() => Inspection);
            }
        }

        public bool IsForFleet
        {
            get { return _IsForFleet; }
            set
            {
                _IsForFleet = value;
                RaisePropertyChanged(() => IsForFleet);
            }
        }

        public int ObservationListCount
        {
            get { return _ObservationListCount; }
            set
            {
                _ObservationListCount = value;
                RaisePropertyChanged(() => ObservationListCount);
            }
        }

        public int ObservationListClosedCount
        {
            get { return _ObservationListClosedCount; }
            set
            {
                _ObservationListClosedCount = value;
                RaisePropertyChanged(() => ObservationListClosedCount);
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<UI_Observation> ObservationList
        {
            get { return _ObservationList; }
            set
            {
                _ObservationList = value;
                RaisePropertyChanged(() => ObservationList);
            }
        }

        public ReportInspection_Data(bool forFleet, UI_Inspection currentInspection)
        {
            IsForFleet = forFleet;
            Inspection = currentInspection;

            // The title depends only on mode: fleet gives the inspection report title, otherwise
            // the audit report title.
            WindowName = (IsForFleet) ? HSEQModule.Properties.Resources.fInspectionReport : HSEQModule.Properties.Resources.fAuditReport;

            // VesselName is filled only in fleet mode and stays null otherwise.
            if (IsForFleet)
            {

                // The company module reads the ship linked to the inspection, while a ship module
                // uses the application's own vessel; both produce "Name (Number)", e.g. name Alpha
                // and number 7 give "Alpha (7)".
                if (AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company)
                    VesselName = String.Format("{0} ({1})", Inspection.Ship.Name, Inspection.Ship.Number);
                else
                    VesselName = String.Format("{0} ({1})", AppManager.CommonInfo.VesselName, AppManager.CommonInfo.VesselNumber);
            }

            // Observations are fetched by inspection Id from ObservationService, not taken from
            // Inspection.ObservationList.
            ObservationList = new System.Collections.ObjectModel.ObservableCollection<UI_Observation>(ObservationService.GetForInspection(Inspection.Id));
            ObservationListCount = ObservationList.Count();
            // An observation counts as closed when ClosedDate is set; for example, 5 observations
            // with 2 dates set give 5 and 2.
            ObservationListClosedCount = ObservationList.Where(o => o.ClosedDate != null).Count();
        }
    }
}
