/*
 * Specializes the package selection window for downloading. Its size limits come from the
 * administrator's import limits in ADESettings, and the chosen packages go to the callback given
 * to the constructor.
 */
using System;
using System.Collections.Generic;
using ImportExport.UI;
using ImportExport.Services;

namespace ImportExport.ViewModels.ADE
{
    public class DownloadingPackagesViewModel : LoadingPackagesViewModel<UI_DownloadingPackage>
    {
        private Action<List<UI_DownloadingPackage>> _ProcessSelected;
        public DownloadingPackagesViewModel(List<UI_DownloadingPackage> packages, Action<List<UI_DownloadingPackage>> processSelected)
            : base(packages)
        {
            _ProcessSelected = processSelected;
        }

        protected override int? GetMaxSizeOfSinglePackage()
        {
            return ADESettings.AdminSettings.MaxSizeForImportPackage;
        }

        protected override int? GetMaxSizeOfAllPackages()
        {
            return ADESettings.AdminSettings.MaxSizeForAllImportPackage;
        }

        /// <summary>
        /// The byte limits are read in the base constructor, before _ProcessSelected is assigned,
        /// so these methods use only ADESettings.
        /// </summary>
        protected override int GetMaxSizeOfAllPackages_InBytes()
        {
            return ADESettings.AdminSettings.MaxSizeForAllImportPackage_InBytes;
        }
        protected override int GetMaxSizeOfSinglePackage_InBytes()
        {
            return ADESettings.AdminSettings.MaxSizeForImportPackage_InBytes;
        }

        /// <summary>
        /// With a null callback, loading does nothing with the selected packages.
        /// </summary>
        protected override void ProcessSelected(List<UI_DownloadingPackage> packages)
        {
            if (_ProcessSelected != null)
                _ProcessSelected(packages);
        }
    }
}
