/*
 * Window code-behind with no state or handlers. Creating it builds the element tree from the
 * paired markup file.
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
    /// Interaction logic for RequisitionJobEdit.xaml
    /// </summary>
    public partial class RequisitionJobEdit : Window
    {
        #region variables


        #endregion
        #region constructor
        public RequisitionJobEdit() 
        {
            
            // Loads the compiled markup and connects the named elements and any markup-declared
            // event handlers to this instance.
            InitializeComponent();
           


        }
        #endregion
    }
}
