/*
 * Shows one observation: the constructor reloads it by Id with its files, wraps those files in a
 * checked collection and passes that collection to a file-list view model. Label texts switch
 * between fleet and non-fleet resource strings through IsForFleet, which is fixed at construction.
 * Closing is signalled by CloseCommand setting IsCloseView to true, which raises a property change
 * for any listener.
 */
using BaseLib;
using DBServices.HSEQ;
using HSEQModule.ViewModels.Services;
using HSEQModule.Views;
using MVVMHelper;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using UI;
using UIMessager;
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using ReportsHelper;
using System.Windows;
using HSEQModule.UI;
using Resources;

namespace HSEQModule.ViewModels.Inspections
{
    public class ObservationViewModel : NotificationObject
    {
        public DelegateCommand CloseCommand { get; private set; }

        // ────────────────────────────────────────────────
        // Backing fields
        private UI_Observation _SourceObservation;
        private bool _IsCloseView;
        /// <summary>
        /// Built once in the constructor from the reloaded observation's Files, and the same
        /// instance is handed to FileListManagedVM.
        /// </summary>
        private UI_CheckedItemCollection<UI_FileItem<HSEQ_ObservationFileInfo>> _ObservationFiles;


        // Properties
        public UI_Observation SourceObservation
        {
            get => this._SourceObservation;
            set
            {
                this._SourceObservation = value;
                this.RaisePropertyChanged(() => this.SourceObservation);
            }
        }

        public bool IsCloseView
        {
            get => this._IsCloseView;
            set
            {
                this._IsCloseView = value;
                this.RaisePropertyChanged(() => this.IsCloseView);
            }
        }
        /// <summary>
        /// Set only in the constructor, so CompanyComment and ResponsibleComment keep the same text
        /// for the life of the instance.
        /// </summary>
        public bool IsForFleet
        {
            get; private set;
        }

        public String CompanyComment { get { return IsForFleet ? Properties.Resources.txtCompanyComment : Properties.Resources.txtComment; } }
        public String ResponsibleComment { get { return IsForFleet ? Properties.Resources.txtResponsibleAtCompany : Properties.Resources.txtResponsible; } }

        /// <summary>
        /// Returns null instead of throwing when no company person is assigned; SourceObservation
        /// itself is non-null after construction because observation.Id was already read.
        /// </summary>
        public String ResponsibleAtCompanyPersonName { get { if (this.SourceObservation.ResponsibleAtCompanyPerson != null) return this.SourceObservation.ResponsibleAtCompanyPerson.Name; return null; } }
        public String ResponsibleOnShipName { get { if (this.SourceObservation.ResponsibleShipRank != null) return this.SourceObservation.ResponsibleShipRank.Name; return null; } }

        public ManageCheckedTFileItemCollectionViewModel<HSEQ_ObservationFileInfo> FileListManagedVM { get; set; }

        public UI_CheckedItemCollection<UI_FileItem<HSEQ_ObservationFileInfo>> ObservationFiles
        {
            get => this._ObservationFiles;
            set
            {
                this._ObservationFiles = value;
                this.RaisePropertyChanged(() => this.ObservationFiles);
            }
        }

        // Constructor
        public ObservationViewModel(bool isForFleet, UI_Observation observation)
        {
            this.IsForFleet = isForFleet;
            this.CloseCommand = new DelegateCommand(() => OnClose());
            ObservationService ObservationService = new ObservationService();
            // Reading observation.Id here means a null observation throws before anything else is
            // built.
            this.SourceObservation = ObservationService.GetByIdWithFiles(observation.Id, false);
            this.ObservationFiles = new UI_CheckedItemCollection<UI_FileItem<HSEQ_ObservationFileInfo>>(this.SourceObservation.Files, null);
           
            this.FileListManagedVM = new ManageCheckedTFileItemCollectionViewModel<HSEQ_ObservationFileInfo>(this.ObservationFiles, false, false, false, null);

            // Replaces the reloaded copy, so bound properties show the caller's instance while
            // ObservationFiles keeps the files of the reloaded one; this raises
            // SourceObservation's change a second time.
            this.SourceObservation = observation;
        }

        /// <summary>
        /// Read from the shared AppManager state on every access, not captured at construction.
        /// </summary>
        public bool IsCompanyModule => AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company;

        private void OnClose()
        {
            IsCloseView = true;
        }
    }
}
