/*
 * Holds the state behind the upload panel: the packages waiting to be uploaded, progress counters
 * and flags for running, cancelled and failed uploads. Each setter raises its own change
 * notification and, for state that affects the panel, OnHasVisibleElementsChanged so the base
 * view-model can refresh visibility. Packages come in through the two AddToDataForUpload
 * overloads, which skip any package whose IMO and package number are already in the list. The
 * cancel command asks for confirmation, then sets IsCanceledUploading and runs the callback handed
 * to the constructor. Clear sets the list to null, and the readers and add methods treat null as
 * empty.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using System.Linq.Expressions;

using BaseLib;
using Microsoft.Practices.Prism.Commands;
using DBServices;
using ViewModelBaseSolutions;
using UIMessager.Services.Message;
using ImportExport.UI;

namespace ImportExport.ViewModels.ADE
{
    public class Uploading_ADEInfoViewModel : Base_ADEInfoViewModel
    {
        #region Properties

        /// <summary>
        /// Viewing all packages for upload
        /// </summary>
        public DelegateCommand ViewPackagesCommand { get; private set; }

        /// <summary>
        /// Canceling uploading
        /// </summary>
        public DelegateCommand CancelUploadingCommand { get; private set; }

        #endregion

        /// <summary>
        /// For example, packages waiting with no cancel gives true; once IsCanceledUploading is
        /// true the result is false whatever the other flags say.
        /// </summary>
        public override bool HasVissibleElements
        {
            get
            {
                return (HasPackagesForUpload || IsUploading) && !IsCanceledUploading;
            }
        }

        /// <summary>
        /// All packages for upload
        /// </summary>
        List<UI_UploadingPackage> _DataForUpload;
        /// <summary>
        /// Only assigning a new list raises notifications; adding to the existing list does not,
        /// which is why the add methods raise them themselves.
        /// </summary>
        internal List<UI_UploadingPackage> DataForUpload
        {
            get { return _DataForUpload; }
            set
            {
                _DataForUpload = value;
                RaisePropertyChanged( () => HasPackagesForUpload );
                OnHasVisibleElementsChanged();
            }
        }
        /// <summary>
        /// Indicates that we have some packages for upload
        /// </summary>
        public bool HasPackagesForUpload
        {
            // Both a null list (after Clear) and an empty list give false.
            get { return DataForUpload != null && DataForUpload.Count() > 0; }
        }

        /// <summary>
        /// Packages that were not chosen from a user selected folder
        /// </summary>
        internal List<UI_UploadingPackage> PackagesForReplace
        {
            // Keeps only packages not taken from a user-selected folder; returns null, not an
            // empty list, when there are no packages, and builds a new list on each read.
            get { return HasPackagesForUpload ? _DataForUpload.Where( i => !i.FromUserSelectedFolder ).ToList() : null; }
        }
        /// <summary>
        /// Indicates that we have some packages for replasing
        /// </summary>
        public bool HasPackagesForReplase
        {
            // Each read filters the list again.
            get { return PackagesForReplace != null && PackagesForReplace.Count() > 0; }
        }

        /// <summary>
        /// Uploading is running
        /// </summary>
        bool _IsUploading;
        public bool IsUploading
        {
            get { return _IsUploading; }
            set
            {
                _IsUploading = value;
                RaisePropertyChanged( () => IsUploading );
                OnHasVisibleElementsChanged();
            }
        }

        /// <summary>
        /// Number of uploaded packages
        /// </summary>
        int _ProcessedNumber;
        public int ProcessedNumber
        {
            get { return _ProcessedNumber; }
            set
            {
                _ProcessedNumber = value;
                RaisePropertyChanged( () => ProcessedNumber );
                // The text is refreshed only while IsUploading is true; changes made earlier still
                // store the count, and UploadingText picks it up when next read.
                if (IsUploading) RaisePropertyChanged( () => UploadingText );
            }
        }

        /// <summary>
        /// Number all packages for uploading
        /// </summary>
        int _Number;
        public int Number
        {
            get { return _Number; }
            set
            {
                _Number = value;
                RaisePropertyChanged( () => Number );
                if (IsUploading) RaisePropertyChanged( () => UploadingText );
            }
        }

        /// <summary>
        /// Uploading text
        /// </summary>
        public string UploadingText
        {
            // ProcessedNumber and Number are the first and second format arguments, so with 2 of 5
            // done the resource receives 2 and 5.
            get { return string.Format( Properties.Resources.txtUploadng, ProcessedNumber, Number ); }
        }

        /// <summary>
        /// Indicate that uploading is canceled
        /// </summary>
        bool _IsCanceledUploading;
        public bool IsCanceledUploading
        {
            get { return _IsCanceledUploading; }
            set
            {
                _IsCanceledUploading = value;
                RaisePropertyChanged( () => IsCanceledUploading );
                OnHasVisibleElementsChanged();
            }
        }

        /// <summary>
        /// Indicate that uploading was failed
        /// </summary>
        bool _IsFailedToUpload;
        public bool IsFailedToUpload
        {
            get { return _IsFailedToUpload; }
            set 
            { 
                _IsFailedToUpload = value; 
                RaisePropertyChanged( () => IsFailedToUpload);
                OnHasVisibleElementsChanged();
            }
        }

        #region Constr

        public Uploading_ADEInfoViewModel( Action CancelUploadingWorking )
        {
            // May be null; the cancel handler checks before calling it.
            _CancelUploadingWorking = CancelUploadingWorking;

            // Set through the property so the initial notifications fire; the list starts empty,
            // so HasPackagesForUpload is false.
            DataForUpload = new List<UI_UploadingPackage>();

            ViewPackagesCommand = new DelegateCommand( OnViewPackages_Executed );
            CancelUploadingCommand = new DelegateCommand( OnCancelUploadingCommand_Executed );
        }

        #endregion

        /// <summary>
        /// Add packages to the data source
        /// </summary>
        /// <param name="packages"></param>
        internal void AddToDataForUpload( List<UI_UploadingPackage> packages )
        {
            // After Clear the list is null; it is recreated through the setter before adding.
            if (DataForUpload == null) DataForUpload = new List<UI_UploadingPackage>();

            // Duplicates are skipped both against earlier entries and within the passed list
            // itself; a null argument throws here.
            foreach (UI_UploadingPackage package in packages)
                AddUnique( package );

            // Raised even when every package was a duplicate, because list changes do not notify
            // on their own.
            RaisePropertyChanged( () => DataForUpload );
            RaisePropertyChanged( () => HasPackagesForUpload );

            OnHasVisibleElementsChanged();
        }
        /// <summary>
        /// Add unique (by unique key) package to data source
        /// </summary>
        /// <param name="package"></param>
        private bool AddUnique( UI_UploadingPackage package )
        {
            // The key is IMO plus package number; with an existing entry for package 5 of a
            // vessel, another package 5 for that IMO is rejected while package 6 is added.
            if (!DataForUpload.Any( i => i.IMO == package.IMO && i.PackageNumber == package.PackageNumber ))
            {
                DataForUpload.Add( package );
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Add one package to the data source
        /// </summary>
        /// <param name="package"></param>
        internal void AddToDataForUpload( UI_UploadingPackage package )
        {
            if (DataForUpload == null) DataForUpload = new List<UI_UploadingPackage>();

            // Unlike the list overload, this one notifies only when the package was actually
            // added.
            if (AddUnique( package ))
            {
                RaisePropertyChanged( () => DataForUpload );
                RaisePropertyChanged( () => HasPackagesForUpload );

                OnHasVisibleElementsChanged();
            }
        }

        /// <summary>
        /// Viewing all packages for upload
        /// </summary>
        private void OnViewPackages_Executed()
        {
            // The live list is passed to the view, not a copy made here.
            ViewCreator.UploadingPackagesView_Show( DataForUpload, false );
        }

        Action _CancelUploadingWorking;
        /// <summary>
        /// Cancel uploading
        /// </summary>
        private void OnCancelUploadingCommand_Executed()
        {
            // Anything other than Yes leaves the upload running and the flag unchanged.
            MessageBoxResult result = MsgConfirm.Show( Properties.Resources.mCancelUploading );
            if (result == MessageBoxResult.Yes)
            {
                // The flag is set before the callback, so HasVissibleElements already returns
                // false when the callback runs.
                IsCanceledUploading = true;
                if (_CancelUploadingWorking != null)
                    _CancelUploadingWorking();
            }
        }

        #region Common methods

        public override void Clear()
        {
            // Sets null rather than an empty list; HasPackagesForUpload and PackagesForReplace
            // handle null, and both add methods create a new list.
            DataForUpload = null;
        }

        #endregion
    }
}
