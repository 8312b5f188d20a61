/*
 * A WPF user control that offers actions on one selected catalogue object node: viewing its full
 * data in a popup, opening two job reports, editing it, proposing its creation and opening its
 * template in the template editor. The host sets ObjectNode and assigns two callbacks. RefreshTree
 * is handed to the edit form and is called after an accepted proposition, and OpenTemplateEditor
 * receives a selector built from the node's template. The static constructor registers the three
 * dependency properties. The instance constructor sets the template button's visibility and
 * IsShipModule, except in the designer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BaseLib.Services;

using PMSModule.Forms.Templates;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Object
{
    /// <summary>
    /// Логика взаимодействия для ObjectDataPanel.xaml
    /// </summary>
    public partial class ObjectDataPanel : UserControl
    {
        /// <summary>
        /// Assigned by the host. It is passed to the edit form and called with the node's object
        /// and false once a proposition has been processed.
        /// </summary>
        public ObjectEditForm.OnSavingChanges RefreshTree;
        /// <summary>
        /// Assigned by the host. While it is null, the template button does nothing.
        /// </summary>
        public VesselCatalogueForm.OpenTemplateEditor OpenTemplateEditor;

        public static DependencyProperty IsConstructorModeProperty;
        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }
        public static DependencyProperty IsShipModuleProperty;
        public bool IsShipModule
        {
            get { return (bool)GetValue(IsShipModuleProperty); }
            set { SetValue(IsShipModuleProperty, value); }
        }

        public static DependencyProperty ObjectNodeProperty;
        public DBServices.PMS.PMS_ObjectNode ObjectNode
        {
            get { return (DBServices.PMS.PMS_ObjectNode)GetValue(ObjectNodeProperty); }
            set { SetValue(ObjectNodeProperty, value); }
        }
        public ObjectDataPanel()   
        {
            InitializeComponent();
            // In the designer, the user-access and module lookups are skipped, so the button keeps
            // its XAML visibility and IsShipModule stays false.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                BtnGoToTempl.Visibility = Shared.Module.UserAccess.IsTemplateEditor_manage ? Visibility.Visible : Visibility.Collapsed;
                IsShipModule = BaseLib.AppManager.CommonInfo.Module_IsShip;
            }

        }
        /// <summary>
        /// Registers the properties once for the type. ObjectNode defaults to null, and both flags
        /// default to false.
        /// </summary>
        static ObjectDataPanel()
        {
            FrameworkPropertyMetadata ObjectNodePropertyMetadata = new FrameworkPropertyMetadata(null);
            ObjectNodeProperty = DependencyProperty.Register("ObjectNode",
                typeof(DBServices.PMS.PMS_ObjectNode), typeof(ObjectDataPanel), ObjectNodePropertyMetadata);

            FrameworkPropertyMetadata IsConstructorModePropertyMetadata = new FrameworkPropertyMetadata(false);
            IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode",
                typeof(bool), typeof(ObjectDataPanel), IsConstructorModePropertyMetadata);

            IsShipModuleProperty = DependencyProperty.Register("IsShipModule",
                typeof(bool), typeof(ObjectDataPanel), new FrameworkPropertyMetadata(false));
        }

        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            // The popup opens only when LoadData returns true, so a failed load leaves it closed.
            popupForViewObject.IsOpen = FullObjDataPan.LoadData();
        }
        private void BtnReport_Click(object sender, RoutedEventArgs e)
        {
            // Shows the job performance report for the node's object as a modal dialog.
            PMSModule.Reports.ReportJobPerformanceDataForm reportDataForm = new PMSModule.Reports.ReportJobPerformanceDataForm(ObjectNode.Object);
            reportDataForm.ShowDialog();
        }
        private void BtnReportHistory_Click(object sender, RoutedEventArgs e)
        {
            PMSModule.Reports.ReportJobHistoryForm reportDataForm = new PMSModule.Reports.ReportJobHistoryForm(ObjectNode.Object);
            reportDataForm.ShowDialog();
        }
        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (ObjectNode == null)
                return;
            // Wraps RefreshTree in the edit form's own delegate type. The dialog is shown only if
            // the form reports that it loaded successfully.
            ObjectEditForm ObjedtForm = new ObjectEditForm(ObjectNode, ActionMode.Edit, new ObjectEditForm.OnSavingChanges(RefreshTree));
            if (ObjedtForm.IsSuccessfulLoad)
                ObjedtForm.ShowDialog();
        }
        private void BtnProposeOnCreate_Click(object sender, RoutedEventArgs e)
        {
            // If the parent node is an object that already has a create proposition, the user gets
            // an information message and nothing else happens.
            if ((ObjectNode.ParentNode as DBServices.PMS.PMS_ObjectNode).IsObject &&
                (ObjectNode.ParentNode as DBServices.PMS.PMS_ObjectNode).HasProposeItemOnCreate)
            {
                UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mProposeObjFirstProposetForParent);
                return;
            }
            PMSModule.Forms.Fleet.VesselCatalogue.Propositions.EntityAcceptForm PropositionTreeForm = new PMSModule.Forms.Fleet.VesselCatalogue.Propositions.EntityAcceptForm(ObjectNode.Object);
            // The form's own check decides whether the entity can be accepted. If it cannot, the
            // dialog is never shown.
            if (!PropositionTreeForm.CouldAcceptEntity)
                return;
            PropositionTreeForm.ShowDialog();
            // The tree is refreshed only when the dialog reports that the entity was processed.
            if (PropositionTreeForm.WasEntityProcessed)
                RefreshTree(ObjectNode.Object, false);
        }
        private void BtnProposeOnModify_Click(object sender, RoutedEventArgs e)
        {
        }
        private void BtnGoToTempl_Click(object sender, RoutedEventArgs e)
        {
            if (OpenTemplateEditor == null)
                return;
            // Pairs the object's TObject with its current template so the editor can open at that
            // template.
            TemplateEditorForm.TemplEditorSelector SelectedNode = new TemplateEditorForm.TemplEditorSelector();
            SelectedNode.Template = ObjectNode.Object.TObject.CurrentTemplate;
            SelectedNode.TObject = ObjectNode.Object.TObject;
            OpenTemplateEditor(SelectedNode);
        }        
    }
}
