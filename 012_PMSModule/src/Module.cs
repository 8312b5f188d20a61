/*
 * Holds the module's static state: statistic and package view models, the stored reload method,
 * and accessors that pass through to the shared module's current ship and user rights. Initialize
 * creates the view models and registers their handlers with CurrentShipManager so they react when
 * the current ship changes. Until Initialize runs, the view-model properties stay null.
 * CheckStatusDate chooses between the last export package's date and today, depending on company
 * settings. ReloadData calls whatever method InitializeReloadMethod last stored.
 */
using ImportExport.ViewModels;
using static PMSModule.PMSCompanySetting;
using PMSModule.Managers;
using PMSModule.ViewModels;
using PMSModule.ViewModels.MainForm;
using Shared;
using DBServices.UsualEntity;
using System;
using BaseLib;

namespace PMSModule
{
    public class Module
    {
        #region [Properties]
        /// <summary>
        /// معرفی نوع تابع اجرای مجدد
        /// </summary>
        public delegate bool ReloadDataMethod();

        /// <summary>
        /// تابع بارگزاری اطلاعات - جهت اجرا
        /// </summary>
        private static event ReloadDataMethod _reloadData;

        public static CurrentVesselStatisticViewModel CurrentVesselStatisticVM { get; private set; }

        public static CompanylStatisticViewModel CompanylStatisticVM { get; private set; }

        public static LastIEPackageForCurrentShipViewModel LastIEPackageForCurrentShipVM { get; private set; }

        public static LastImportPackageFromCurrentShipViewModel LastImportPackageFromCurrentShipVM { get; private set; }

        /// <summary>
        /// The current ship, its id and the user's rights, as the shared module keeps them.
        /// </summary>
        public static Ship CurrentShip { get { return Shared.Module.CurrentShip; } }

        public static int? CurrentShipId { get { return Shared.Module.CurrentShipId; } }

        public static UserAccess UserAccess { get { return Shared.Module.UserAccess; } }
        #endregion


        #region [Methods]

        /// <summary>
        /// در صورت استفاده از آخرین تاریخ انتقال بر روی شرکت استفاده می شود
        /// </summary>
        public static bool UseLastExportDate => BaseLib.AppManager.CommonInfo.Module_IsCompany && CompanySetting.UseLastExportDate;

        /// <summary>
        /// تاریخ مورداستفاده در کد حفظ وضعیت
        /// </summary>
        public static DateTime? CheckStatusDate
        {
            get
            {
                // The package date is used only when the module runs as a company and the company
                // setting asks for the last export date; otherwise today is returned.
                if (UseLastExportDate)
                {
                    // Gives null when the package view model was never created, as in an
                    // independent module.
                    return LastIEPackageForCurrentShipVM?.CreateDate ?? default(DateTime?);
                }

                return DateTime.Today;
            }
        }

        public static void Initialize()
        {
            // The package view models are rebuilt on every call, while the statistic models below
            // are created only if they are still null.
            if (!BaseLib.AppManager.CommonInfo.Module_IsIndependent)
            {
                LastIEPackageForCurrentShipVM = new LastIEPackageForCurrentShipViewModel();
                LastImportPackageFromCurrentShipVM = new LastImportPackageFromCurrentShipViewModel();
            }

            if (CurrentVesselStatisticVM == null)
                CurrentVesselStatisticVM = new CurrentVesselStatisticViewModel();

            if (CompanylStatisticVM == null)
                CompanylStatisticVM = new CompanylStatisticViewModel();

            // When the package view models are null, their handlers are skipped, so an independent
            // module hooks only the statistic recalculation.
            if(LastIEPackageForCurrentShipVM!=null)
            CurrentShipManager.SetActionOnCurrentShipChanged(LastIEPackageForCurrentShipVM.OnCurrentVesselChanged);
            if (LastImportPackageFromCurrentShipVM != null)
                CurrentShipManager.SetActionOnCurrentShipChanged(LastImportPackageFromCurrentShipVM.OnCurrentVesselChanged);
            CurrentShipManager.SetActionOnCurrentShipChanged(CurrentVesselStatisticVM.CalculateAllStatistic);

            RemembeShipManager.SetRememberShipAction();
        }

        /// <summary>
        /// تعریف متد اجرای مجدد
        /// </summary>
        /// <param name="reloadDataMethod"></param>
        public static void InitializeReloadMethod(ReloadDataMethod reloadDataMethod)
        {
            // Assignment replaces any method stored earlier instead of adding to it.
            _reloadData = reloadDataMethod;
        }

        /// <summary>
        /// متد اجرای مجدد
        /// </summary>
        public static bool ReloadData()
        {
            // With no method stored, the reload reports false.
            if (_reloadData != null)
                return _reloadData?.Invoke() ?? false;
            return false;
        }


        #endregion
    }
}
