/*
 * Shows an inspection export packet. At run time, when the module settings say operator comments
 * are not shown to the ship, it hides the operator comment, reason, warning and responsible
 * company columns and the outer observations group box.
 */
using ImportExport.Entities.Export;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using ImportExport.Entities.Import;

namespace ImportExport.Forms.Panels
{
    /// <summary>
    /// Interaction logic for InspectionExportPacketPanel.xaml
    /// </summary>
    public partial class InspectionExportPacketPanel : UserControl
    {
        public InspectionExportPacketPanel()
        {
            this.InitializeComponent();

            // The design-mode check means the designer never reads Module.Settings; only a running
            // application applies the setting.
            if (!DesignerProperties.GetIsInDesignMode(this))
                if (!Module.Settings.ShowOperCommentsToShip)
                {
                    colCorrectActionOper.Visibility = Visibility.Hidden;
                    colReasonOper.Visibility = Visibility.Hidden;
                    colResponsibleCompany.Visibility = Visibility.Hidden;
                    colWarningOper.Visibility = Visibility.Hidden;
                    groupBoxOuterObs.Visibility = Visibility.Hidden;

                    // Sizes the row by its content instead of its height set in XAML.
                    rowOuterObservations.Height = GridLength.Auto;
                }
        }
    }
}
