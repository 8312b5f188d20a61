/*
 * WPF control that shows the last export or import package for a ship. Setting CurrentShip calls
 * Load through the property-changed callback. Load picks a ship, asks
 * ExportImportPackage.LoadLastEIInfo for the last package in the direction that IsExport gives,
 * and stores the result in LastIEPackage for binding. Failures are shown to the user and reported
 * to the caller as false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DBServices.UsualEntity;
using ImportExport.Managers;
using BaseApplicationClasses;
using Shared;
using UIMessager.Services.Message;

namespace ImportExport.PMS.Panels
{
    public partial class LastPackageInfoPanel : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Flag that current UI is shown for export
        /// </summary>
        public static DependencyProperty IsExportProperty = DependencyProperty.Register("IsExport", typeof(bool), typeof(LastPackageInfoPanel),
         new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Flag that current UI is shown for export
        /// </summary>
        public bool IsExport
        {
            // Defaults to true through the registered metadata, so Load asks for the export side
            // unless this is set to false.
            get { return (bool)GetValue(IsExportProperty); }
            // Unlike CurrentShip, this property registers no change callback, so changing it does
            // not reload the shown package until Load runs again.
            set { SetValue(IsExportProperty, value); }
        }

        #region Current Ship

        /// <summary>
        /// current ship
        /// </summary>
        public static DependencyProperty CurrentShipProperty = DependencyProperty.Register("CurrentShip", typeof(Ship), typeof(LastPackageInfoPanel),
            new FrameworkPropertyMetadata(null, (obj, e) => ((LastPackageInfoPanel)obj).Load()));

        /// <summary>
        /// current ship
        /// </summary>
        public Ship CurrentShip
        {
            get { return (Ship)GetValue(CurrentShipProperty); }
            set { SetValue(CurrentShipProperty, value); }
        }

        #endregion

        #region LastIEPackage property

        /// <summary>
        /// last package of IE
        /// </summary>
        public static DependencyProperty LastIEPackageProperty = DependencyProperty.Register("LastIEPackage", typeof(ExportImportPackage), typeof(LastPackageInfoPanel),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// last package of IE
        /// </summary>
        public ExportImportPackage LastIEPackage
        {
            get { return (ExportImportPackage)GetValue(LastIEPackageProperty); }
            set { SetValue(LastIEPackageProperty, value); }
        }

        #endregion LastIEPackage property

        #endregion

        public LastPackageInfoPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load last package of companyImport
        /// </summary>
        /// <returns>false when error occured</returns>
        public bool Load(Ship ship = null)
        {
            // An explicit argument takes priority over CurrentShip. With neither set, the method
            // returns false and leaves LastIEPackage unchanged.
            var shipToUse = ship != null ? ship : CurrentShip != null ? CurrentShip : null;

            if (shipToUse == null)
                return false;

            try
            {
                // An empty ship is passed as a null id instead of its Id. If the call throws, the
                // assignment does not happen and the previous LastIEPackage stays.
                LastIEPackage = ExportImportPackage.LoadLastEIInfo(IsExport, shipToUse.IsEmpty ? null : (int?)shipToUse.Id);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            {
                // UserMsgException displays its own message; any other exception is wrapped in a
                // generic error message.
                e.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Error, exc, true);
            }

            return false;
        }
    }
}
