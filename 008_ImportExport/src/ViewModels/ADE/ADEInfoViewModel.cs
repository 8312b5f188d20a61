/*
 * Backs the multiple data exchange information panel. It gathers four child view models, for
 * downloading, importing, exporting and uploading, plus a flag for a failed server connection.
 * PanelVisibility is derived from all of them. The children are assigned from outside through
 * plain setters that raise no notice, so callers use RaisePanelVisibilityChanged or
 * OnADESettingsChanged to make the view read it again.
 */
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
using ImportExport.Services;

namespace ImportExport.ViewModels.ADE
{
    using Resources = ImportExport.Properties.Resources;
    public class ADEInfoViewModel : NotificationObject
    {
        private bool _ConnectToServerFailed;
        public Visibility PanelVisibility
        {
            get
            {
                // An independent module never shows the panel. Otherwise it is visible while the
                // connection has failed or any child has visible elements, so all four children
                // must be assigned before this is read.
                if (BaseLib.AppManager.CommonInfo.Module_IsIndependent)
                    return System.Windows.Visibility.Collapsed;
                else
                    if (ConnectToServerFailed || DownloadingVM.HasVissibleElements || ImportingVM.HasVissibleElements || ExportingVM.HasVissibleElements || UploadingVM.HasVissibleElements)
                        return System.Windows.Visibility.Visible;
                    else
                        return System.Windows.Visibility.Collapsed;
            }
        }

        public bool ConnectToServerFailed
        {
            get
            {
                return _ConnectToServerFailed;
            }
            set
            {
                _ConnectToServerFailed = value;
                // Only a change to the failed state is passed on, and that needs DownloadingVM
                // assigned; setting false does not reset the downloading child.
                if (_ConnectToServerFailed) DownloadingVM.ConnectionIsFaled();
                RaisePropertyChanged(() => ConnectToServerFailed);
                RaisePropertyChanged(() => PanelVisibility);
            }
        }

        #region VMs
        

        public string HeaderText
        {
            get
            {
                return Resources.fMultipleDataExchange;
            }
        }

        #region Downloading
        private Downloading_ADEInfoViewModel downloadingVM;

        public Downloading_ADEInfoViewModel DownloadingVM
        {
            get { return downloadingVM; }
            set { downloadingVM = value; }
        }
        #endregion

        #region Importing
        private Importing_ADEInfoViewModel importingVM;

        public Importing_ADEInfoViewModel ImportingVM
        {
            get { return importingVM; }
            set { importingVM = value; }
        }
        #endregion

        #region Exporting
        private Exporting_ADEInfoViewModel exportingVM;

        public Exporting_ADEInfoViewModel ExportingVM
        {
            get { return exportingVM; }
            set { exportingVM = value; }
        }
        #endregion

        #region Uploading
        private Uploading_ADEInfoViewModel uploadingVM;

        public Uploading_ADEInfoViewModel UploadingVM
        {
            get { return uploadingVM; }
            set { uploadingVM = value; }
        }
        #endregion

        #endregion

        public ADEInfoViewModel()
        {
        }

        internal void RaisePanelVisibilityChanged()
        {
            RaisePropertyChanged(() => PanelVisibility);
        }

        /// <summary>
        /// Re-announces both properties so bindings read them again, without changing the stored
        /// flag.
        /// </summary>
        internal void OnADESettingsChanged()
        {
            RaisePropertyChanged(() => PanelVisibility);
            RaisePropertyChanged(() => ConnectToServerFailed);
        }
    }
}
