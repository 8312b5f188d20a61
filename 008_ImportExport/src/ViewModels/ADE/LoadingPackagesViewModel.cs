/*
 * Base window for choosing packages to load from a checkable list, with a limit per package and a
 * limit on the total. The constructor reads both byte limits from the subclass. It wraps the
 * packages in a ListCheckedItemViewModel together with the per-item size check and a
 * selection-change handler, then builds the view and the selection summary over that list. Each
 * selection change re-announces the size and selection properties. The load command hands the
 * checked packages to the subclass and closes the window.
 */
using BaseLib;
using Microsoft.Practices.Prism.Commands;
using Shared.ViewModels.Panels;
using System.Collections.Generic;
using System.Linq;
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.Items;

namespace ImportExport.ViewModels.ADE
{
    using Resources = ImportExport.Properties.Resources;
    public abstract class LoadingPackagesViewModel<T> : WindowViewModel
        where T : UI.I_UI_LoadingPackage
    {

        public DelegateCommand LoadPackagesCommand { get; private set; }


        /// <summary>
        /// Byte limits read once in the constructor; a value of zero or less means no limit.
        /// </summary>
        private int _MaxSizeForImportPackage;
        private int _MaxSizeForAllImportPackage;

        #region Properties

        private ListCheckedItemViewModel<T> _Packages;
        private System.Windows.Data.ListCollectionView _PackageList;
        public System.Windows.Data.ListCollectionView PackageList
        {
            get
            {
                return _PackageList;
            }
            set
            {
                _PackageList = value;
                RaisePropertyChanged(() => PackageList);
            }
        }

        public int AllSelectedSize { get { return _Packages.Where(i => i.IsChecked).Sum(i => i.ItemObject.Size); } }

        public bool BigSizeOfAllSelectedPackages
        {
            // Example: a limit of 1000 with checked sizes 600 and 500 gives 1100, so the total is
            // too big; with a limit of 0 this is always false.
            get { return _MaxSizeForAllImportPackage > 0 ? AllSelectedSize > _MaxSizeForAllImportPackage : false; }
        }
        public bool BigSizeOfAnySelectedPackages
        {
            get { return !CheckMaxSizeOfPackage(); }
        }

        public string BigSizeOfAnySelectedPackagesText
        {
            get
            {
                // The message shows the limit from GetMaxSizeOfSinglePackage, not the byte value
                // used for the check.
                return string.Format(Resources.txtBigSizeOfSelectedPackage, GetMaxSizeOfSinglePackage());
            }
        }
        public string BigSizeOfAllSelectedPackagesText
        {
            get
            {
                return string.Format(Resources.txtBigSizeOfAllSelectedPackages, GetMaxSizeOfAllPackages());
            }
        }
        public bool SomePackagesIsSelected { get { return _Packages.Selected > 0; } }
        protected bool AllPackagesIsSelected { get { return _Packages.Selected == _Packages.All; } }
        public bool IsCompany { get { return AppManager.CommonInfo.Module_IsCompany; } }

        protected List<T> Unselected { get { return _Packages.GetUnSelectedTList(); } }
        protected List<T> AllPackages { get { return _Packages.GetTList(); } }

        protected abstract int? GetMaxSizeOfSinglePackage();
        protected abstract int? GetMaxSizeOfAllPackages();
        protected abstract int GetMaxSizeOfAllPackages_InBytes();
        protected abstract int GetMaxSizeOfSinglePackage_InBytes();

        #endregion

        #region SelectedInfoVM
        private SelectedInfoViewModel<T> selectedInfoVM;
        public SelectedInfoViewModel<T> SelectedInfoVM
        {
            get
            {
                return selectedInfoVM;
            }
            set
            {
                selectedInfoVM = value;
            }
        }
        #endregion      



        #region Construct
        public LoadingPackagesViewModel(List<T> packages)
        {
            LoadPackagesCommand = new DelegateCommand(OnLoadPackages_Executed);

            // These abstract calls run before any subclass constructor body, so overrides must not
            // rely on subclass fields.
            _MaxSizeForImportPackage = GetMaxSizeOfSinglePackage_InBytes();
            _MaxSizeForAllImportPackage = GetMaxSizeOfAllPackages_InBytes();
            Initialize(packages);


            

            // The source of PackageList is _Packages itself, so the summary works on the same list
            // the view shows.
            SelectedInfoVM = new SelectedInfoViewModel<T>((ListCheckedItemViewModel<T>)PackageList.SourceCollection);
        }

        private void Initialize(List<T> packages)
        {
            _Packages = new ListCheckedItemViewModel<T>(packages, CheckMaxSizeOfPackage, OnChangeSelected);
            PackageList = new System.Windows.Data.ListCollectionView(_Packages);
        }


        #endregion

        #region Methods
        private void OnChangeSelected()
        {
            RaisePropertyChanged(() => AllSelectedSize);
            RaisePropertyChanged(() => SomePackagesIsSelected);


            RaisePropertyChanged(() => BigSizeOfAllSelectedPackages);
            RaisePropertyChanged(() => BigSizeOfAnySelectedPackages);

        }

        private bool CheckMaxSizeOfPackage(T item)
        {
            // Per-item check: with a limit of 1000, a package of 1200 fails and one of 1000
            // passes; with no limit every package passes.
            return _MaxSizeForImportPackage > 0 ? item.Size <= _MaxSizeForImportPackage : true;
        }
        private bool CheckMaxSizeOfPackage()
        {
            // True unless a checked package exceeds the limit; oversized packages that are not
            // checked do not count.
            return _MaxSizeForImportPackage > 0 ? !(_Packages.Any(i => i.IsChecked && i.ItemObject.Size > _MaxSizeForImportPackage)) : true;
        }

        private void OnLoadPackages_Executed()
        {
            if (CanExecuteLoad())
            {
                // With nothing checked the window still closes without calling ProcessSelected;
                // CanExecuteLoad lets a subclass block both steps.
                if (_Packages.Selected > 0)
                    ProcessSelected(_Packages.GetSelectedTList());

                CloseView();
            }
        }
        protected virtual bool CanExecuteLoad()
        {
            return true;
        }
        protected abstract void ProcessSelected(List<T> packages);
        #endregion
    }
}
