/*
 * Code-behind for a WPF window. The constructor loads the layout declared in markup, and the class
 * adds no behaviour of its own.
 */
using PMSModule.Forms.Requisitions.Requisition.Panels;
using System.Windows;
using System.Windows.Controls;
using PMSModule.Forms.Requisitions.RequisitionList.Panels;
using System.Windows.Media.Converters;
using BaseApplicationClasses;
using DBServices;
using UIMessager;
using UIMessager;
using ViewModelBaseSolutions;
using System.Windows.Media.Animation;
using ViewSolutions;

namespace PMSModule.Forms.Requisitions.Requisition
{
    /// <summary>
    /// Interaction logic for RequisitionEdit.xaml
    /// </summary>
    public partial class RequisitionEdit : Window
    {
        #region variables


        #endregion
        #region constructor
        public RequisitionEdit()
        {
            // Creates the named elements from markup, so any code touching them must come after
            // this call.
            InitializeComponent();
        }
        #endregion
    }
}
