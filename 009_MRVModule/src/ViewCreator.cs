/*
 * Opens each module window as a modal dialog: every method builds the view, gives it a fresh view
 * model (or report data) and then blocks in ShowDialog until the user closes it. Callers get
 * results back only through the callbacks they pass in, which the view models keep and call when
 * changes are committed. Because each call is modal, code after a call runs only after the dialog
 * has closed, so callers can refresh their own state right after it.
 */
using System.Collections.Generic;

namespace MRVModule
{
    public class ViewCreator
    {
        #region Directories

        /// <summary>
        /// The view model is created per call, so each opening starts from newly built view-model
        /// state rather than reusing anything from a previous opening.
        /// </summary>
        public static void PortDirectory_Show()
        {
            MRVModule.Views.Directories.PortsView dForm = new MRVModule.Views.Directories.PortsView();
            dForm.DataContext = new ViewModels.Directories.PortsFormViewModel();
            dForm.ShowDialog();
        }

        public static void FuelTypeDirectory_Show()
        {
            MRVModule.Views.Directories.FuelTypesForm dForm = new MRVModule.Views.Directories.FuelTypesForm();
            dForm.DataContext = new ViewModels.Directories.FuelTypesFormViewModel();
            dForm.ShowDialog();
        }

        #endregion

        #region Voyage management

        public static void VoyageManagementForm_Show()
        {
            MRVModule.Views.VoyageManagement.VoyageManagementForm dForm = new Views.VoyageManagement.VoyageManagementForm();
            dForm.DataContext = new ViewModels.VoyageManagement.VoyageManagementFormViewModel();
            dForm.ShowDialog();
        }

        /// <summary>
        /// The view model is built with only the callback, which puts the voyage form in add mode;
        /// the new voyage reaches the caller solely through onCommitChanges.
        /// </summary>
        public static void VoyageForm_ShowForAdd(System.Action<MRVModule.UI.VoyageManagement.UI_Voyage> onCommitChanges)
        {
            MRVModule.Views.VoyageManagement.VoyageForm dForm = new Views.VoyageManagement.VoyageForm();
            dForm.DataContext = new ViewModels.VoyageManagement.VoyageModifyViewModel(onCommitChanges);
            dForm.ShowDialog();
        }

        /// <summary>
        /// Passing the existing voyage selects the edit constructor of the view model; edited data
        /// comes back through onCommitChanges.
        /// </summary>
        public static void VoyageForm_ShowForEdit(MRVModule.UI.VoyageManagement.UI_Voyage voyage, System.Action<MRVModule.UI.VoyageManagement.UI_Voyage> onCommitChanges)
        {
            MRVModule.Views.VoyageManagement.VoyageForm dForm = new Views.VoyageManagement.VoyageForm();
            dForm.DataContext = new ViewModels.VoyageManagement.VoyageModifyViewModel(voyage, onCommitChanges);
            dForm.ShowDialog();
        }

        /// <summary>
        /// previousVoyagePeriod lets the new period start from the one before it, and addPeriod and
        /// onCommitChanges are separate hooks handed to the view model. onCommitChanges.Invoke is
        /// turned into a new delegate here, so onCommitChanges must not be null.
        /// </summary>
        public static void VoyagePeriodForm_ShowForAdd(MRVModule.UI.VoyageManagement.UI_Voyage voyage, List<UI.Directories.UI_FuelType> fuelTypeList, MRVModule.UI.VoyageManagement.UI_VoyagePeriod previousVoyagePeriod, System.Action<MRVModule.UI.VoyageManagement.UI_VoyagePeriod> addPeriod, System.Action<MRVModule.UI.VoyageManagement.UI_VoyagePeriod> onCommitChanges, List<UI.Directories.UI_Port> portList)
        {
            MRVModule.Views.VoyageManagement.Periods.PeriodModifyByShipView dForm = new Views.VoyageManagement.Periods.PeriodModifyByShipView();
            dForm.DataContext = new MRVModule.ViewModels.VoyageManagement.Periods.VoyagePeriodModifyByShipViewModel(voyage, fuelTypeList, previousVoyagePeriod, addPeriod, onCommitChanges.Invoke, portList);
            dForm.ShowDialog();
        }

        /// <summary>
        /// Uses the ship-side period editor, which also needs the port list; onCommitChanges must
        /// not be null because its Invoke is bound here.
        /// </summary>
        public static void PeriodModifyByShipView_ShowForEdit(MRVModule.UI.VoyageManagement.UI_VoyagePeriod voyagePeriod, System.Action<MRVModule.UI.VoyageManagement.UI_VoyagePeriod> onCommitChanges, List<UI.Directories.UI_Port> portList)
        {
            MRVModule.Views.VoyageManagement.Periods.PeriodModifyByShipView dForm = new Views.VoyageManagement.Periods.PeriodModifyByShipView();
            dForm.DataContext = new MRVModule.ViewModels.VoyageManagement.Periods.VoyagePeriodModifyByShipViewModel(voyagePeriod, onCommitChanges.Invoke, portList);
            dForm.ShowDialog();
        }

        /// <summary>
        /// Company-side period editor; unlike the ship editor it takes no port list.
        /// </summary>
        public static void PeriodModifyByCompanyView_ShowForEdit(MRVModule.UI.VoyageManagement.UI_VoyagePeriod voyagePeriod, System.Action<MRVModule.UI.VoyageManagement.UI_VoyagePeriod> onCommitChanges)
        {
            MRVModule.Views.VoyageManagement.Periods.PeriodModifyByCompanyView dForm = new Views.VoyageManagement.Periods.PeriodModifyByCompanyView();
            dForm.DataContext = new MRVModule.ViewModels.VoyageManagement.Periods.VoyagePeriodModifyByCompanyViewModel(voyagePeriod, onCommitChanges.Invoke);
            dForm.ShowDialog();
        }

        #endregion

        #region Report

        /// <summary>
        /// The yearly report window is shown without any data being passed in from here.
        /// </summary>
        public static void Report_Show()
        {
            var report = new Reports.ReportYearEmissionCO2Form();
            report.ShowDialog();
        }

        /// <summary>
        /// ReportData is built from the voyage before ShowDialog so the report has its data when
        /// the modal window opens.
        /// </summary>
        public static void ReportVoyageEmissionCO2Form_Show(UI.VoyageManagement.UI_Voyage voyage)
        {
            var report = new Reports.ReportVoyageEmissionCO2Form();
            report.ReportData = new Reports.ReportVoyageEmissionCO2_Data(voyage);
            report.ShowDialog();
        }

        #endregion
    }
}
