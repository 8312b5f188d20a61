/*
 * View model for the ADE info panel on the export side. It is shown only while HasDataForExport is
 * true, and its command opens the export view on a ship or the multiple export/import view on the
 * company side.
 */
using System;
using BaseLib;
using Microsoft.Practices.Prism.Commands;
using MVVMHelper;

namespace ImportExport.ViewModels.ADE
{
    public class Exporting_ADEInfoViewModel : Base_ADEInfoViewModel
    {
        private ExportViewModel.ExportExecuted Refresh;

        #region Свойства

        public DelegateCommand ExportPackagesCommand { get; private set; }

        public override bool HasVissibleElements
        {
            get { return HasDataForExport; }
        }

        private bool _HasDataForExport;
        public bool HasDataForExport
        {
            get { return _HasDataForExport; }
            // Each set raises notifications for both properties and calls
            // OnHasVisibleElementsChanged, because visibility is derived from this flag.
            set
            {
                _HasDataForExport = value;
                RaisePropertyChanged(() => HasDataForExport);
                RaisePropertyChanged(() => HasVissibleElements);

                OnHasVisibleElementsChanged();
            }
        }

        #endregion

        public Exporting_ADEInfoViewModel(ExportViewModel.ExportExecuted RefreshData)
        {
            Refresh = RefreshData;
            ExportPackagesCommand = new DelegateCommand(OnShowDataForExport_Executed);
        }

        private void OnShowDataForExport_Executed()
        {
            // The ship opens the export view with the refresh callback. The company side instead
            // passes the import manager's timer check for packages and the value true.
            if (AppManager.CommonInfo.Module_IsShip)
                ViewCreator.ExportView_Show(Refresh);
            else
                ViewCreator.MultipleExportImportView_Show(new Action(Managers.GlobalIEManager.ImportManager.OnCheckPackageForImportWithTimer), true);
        }

        public override void Clear()
        {
            // Resetting the flag also hides the panel through the setter.
            HasDataForExport = false;
        }
    }
}
