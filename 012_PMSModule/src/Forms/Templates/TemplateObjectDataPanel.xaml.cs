/*
 * A panel that shows, edits and adds template objects for the PMS_TemplateNode held in its
 * DataContext. Each time the DataContext changes, the panel goes back to view mode. Editing binds
 * a newly built object to EditPanel, or to EditPostfixPanel when the node is a sub-link. Adding
 * binds a new child node, or a root node of a new template, and asks the host for the template
 * through the AddNewTemplate event. After a save or an add, the TObjectChanged event lets the host
 * refresh, and the other events hand template creation, cancellation and navigation to the host.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using BaseLib.Services;
using DBServices;
using DBServices.PMS;
using Shared.Properties;
using PMSModule.Properties;
using Resources.Validators;
using Shared.Forms.ChangeInfo;
using PMSModule.Forms.FileLibrary;

namespace PMSModule.Forms.Templates
{
    /// <summary>
    /// Interaction logic for TemplateObjectDataPanel.xaml
    /// </summary>
    public partial class TemplateObjectDataPanel : UserControl
    {
        #region constructors

        public TemplateObjectDataPanel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Registers the four dependency properties: both modes default to false and both actions
        /// default to View. A new panel therefore starts read-only.
        /// </summary>
        static TemplateObjectDataPanel()
        {
            FrameworkPropertyMetadata m1 = new FrameworkPropertyMetadata(false);
            IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(TemplateObjectDataPanel), m1);

            FrameworkPropertyMetadata m2 = new FrameworkPropertyMetadata(false);
            IsEditableModeProperty = DependencyProperty.Register("IsEditableMode", typeof(bool), typeof(TemplateObjectDataPanel), m2);

            FrameworkPropertyMetadata m3 = new FrameworkPropertyMetadata(ActionMode.View);
            ActionProperty = DependencyProperty.Register("Action", typeof(ActionMode), typeof(TemplateObjectDataPanel), m3);

            FrameworkPropertyMetadata m4 = new FrameworkPropertyMetadata(ActionMode.View);
            ActionForSubLinkTemplProperty = DependencyProperty.Register("ActionForSubLinkTempl", typeof(ActionMode), typeof(TemplateObjectDataPanel), m4);

        }
        #endregion constructors



        #region fields

        public static DependencyProperty IsMaximazedModeProperty;
        public static DependencyProperty IsEditableModeProperty;
        public static DependencyProperty ActionProperty;
        public static DependencyProperty ActionForSubLinkTemplProperty;

        #endregion fields



        #region properties

        public bool IsMaximazedMode
        {
            get { return (bool)GetValue(IsMaximazedModeProperty); }
            set { SetValue(IsMaximazedModeProperty, value); }
        }

        public bool IsEditableMode
        {
            get { return (bool)GetValue(IsEditableModeProperty); }
            set { SetValue(IsEditableModeProperty, value); }
        }

        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        public ActionMode ActionForSubLinkTempl
        {
            get { return (ActionMode)GetValue(ActionForSubLinkTemplProperty); }
            set { SetValue(ActionForSubLinkTemplProperty, value); }
        }

        /// <summary>
        /// Both properties cast the DataContext, so they assume it holds a PMS_TemplateNode.
        /// </summary>
        PMS_TObject OriginalTObject { get { return ((PMS_TemplateNode)DataContext).TObject; } }
        PMS_TemplateNode OriginalNode { get { return (PMS_TemplateNode)DataContext; } }

        /// <summary>
        /// The editing objects live in the DataContext of the inner panels. Setting one of them to
        /// null, as SetDefaultMode does, unbinds that panel.
        /// </summary>
        PMS_TObject EditingTObject { get { return (PMS_TObject)EditPanel.DataContext; } set { EditPanel.DataContext = value; } }
        PMS_TemplateNode AddingNode { get { return (PMS_TemplateNode)PathForAddingPanel.DataContext; } set { PathForAddingPanel.DataContext = value; } }
        PMS_TObject EditingTObjectLink { get { return (PMS_TObject)EditPostfixPanel.DataContext; } set { EditPostfixPanel.DataContext = value; } }
             
        #endregion properties



        #region fileds (private)
       
        /// <summary>
        /// This flag is true while the object being added belongs to a template not yet created. It
        /// switches Add, the Apply handler, cancel and name mirroring onto the new-template path.
        /// </summary>
        bool IsRequiedAddTemplate = false;

        #endregion fields (private)



        #region methods (private)

        /// <summary>
        /// A sub-link node is edited through its link object in the postfix panel, and any other
        /// node through its own object. In both cases a new PMS_TObject is built from the Id, so
        /// edits go to that object and not to the one held by the DataContext node.
        /// </summary>
        bool ReLoad()
        {
            try
            {
                if (OriginalNode.TObjectIsSubLink != null)
                    EditingTObjectLink = new PMS_TObject(OriginalNode.TObjectIsSubLink.Id);
                else
                    EditingTObject = new PMS_TObject(OriginalTObject.Id);
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); }
            return false;
        }
        /// <returns> WasSaved - был ли фактически выполнен save данных в БД, используется для передачи, предотвращения лишних обновлений(обновлением)</returns>
        bool Save(out bool WasSaved, PMS_TObject obj)
        {
            WasSaved = false;
            // The confirmation appears only when the object is turning system now. For example, if
            // the original IsSystem is null or false and the edited value is true, the user must
            // answer Yes. If the original was already true, no question is asked.
            if (!OriginalTObject.IsSystem.HasValue || !OriginalTObject.IsSystem.Value)
                if (obj.IsSystem.HasValue && obj.IsSystem.Value)
                {
                    if (MsgConfirm.Show(string.Format(ResourcesMsg.mConfirmClearFieldsForSystem, PMSModule.Properties.Resources.txtSystem, PMSModule.Properties.Resources.txtSerialNumber, PMSModule.Properties.Resources.txtObjectCatalogueNumber, PMSModule.Properties.Resources.txtObjectProductionYear)) != MessageBoxResult.Yes)
                        return false;
                }

            if (ValidateHelper.HasErrors(EditPanel))
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            try
            {
                PMSModuleManager.UpdateChangeInfo(obj, true);
                // This returns true even when SaveComplex reports that nothing was written.
                // WasSaved carries that difference to the caller, which then skips the
                // TObjectChanged refresh.
                WasSaved = obj.SaveComplex();
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Save, ex, true); }
            return false;
        }
        bool Add()
        {
            if (ValidateHelper.HasErrors(EditPanel, true))
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            // The host must return the created template through AddNewTemplate. A null result
            // stops the add before anything else is saved, and the new object takes the template's
            // Id.
            if (IsRequiedAddTemplate)
            {
                PMS_Template newTemplate = AddNewTemplate();
                if (newTemplate != null)
                    EditingTObject.IdTemplate = newTemplate.Id;
                else
                    return false;
            }
            try
            {
                if (!IsRequiedAddTemplate)
                {
                    // A normal add attaches the object under the original node's object and
                    // expands that node. SetChangeInfoForNewEntity is passed so the objects added
                    // along with it can get their change info.
                    OriginalNode.IsExpanded = true;
                    EditingTObject.AddWithObjects(OriginalNode.TObject, PMSModuleManager.SetChangeInfoForNewEntity);
                }
                else
                    EditingTObject.Add();
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Add, ex, true); }
            return false;
        }

        #endregion methods (private)



        #region methods (public)
        
        /// <summary>
        /// With a template given, the object becomes the root of a fresh node, and CurrentTemplate
        /// is set so the typed name can be copied into it. Without one, a child of the current node
        /// is created, with IsCritical and IsSystem cleared.
        /// </summary>
        public void GetReadyForAdding(PMS_Template NewTemplate = null)
        {
            IsRequiedAddTemplate = NewTemplate != null;
            if (IsRequiedAddTemplate)
            {
                PMS_TemplateNode node = PMS_TemplateNode.CreateRootNode();
                AddingNode = node;
                node.TObject.CurrentTemplate = NewTemplate;
                EditingTObject = node.TObject;
            }
            else
            {
                AddingNode = (PMS_TemplateNode)OriginalNode.CreateChildNode();
                AddingNode.TObject.IsCritical = false;
                AddingNode.TObject.IsSystem = false;
                EditingTObject = AddingNode.TObject;
            }
            PMSModuleManager.SetChangeInfoForNewEntity(EditingTObject);
            IsEditableMode = true;
            Action = ActionMode.Add;
            txt_Name.Focus();
        }

        /// <summary>
        /// Calls the edit handlers directly with null arguments, so the same node-type checks apply
        /// as for a button click.
        /// </summary>
        public void GetReadyForEditing()
        {
            if (OriginalNode.TObjectIsSubLink != null)
                this.btn_EditPostfix_Click(null, null);
            else
                this.BtnEdit_Click(null, null);
        }

        /// <summary>
        /// Clears every editing binding and both actions. It runs after a cancel, after a save that
        /// wrote nothing or had no listener, and on each DataContext change.
        /// </summary>
        void SetDefaultMode()
        {
            IsRequiedAddTemplate = false;
            IsEditableMode = false;
            EditingTObject = null;
            AddingNode = null;
            Action = ActionMode.View;
            ActionForSubLinkTempl = ActionMode.View;
        }

        #endregion methods (public)



        #region events

        public delegate void OnTObjectChanged(PMS_TemplateNode node);
        public event OnTObjectChanged TObjectChanged;

        public delegate PMS_Template OnAddNewTemplate();
        public event OnAddNewTemplate AddNewTemplate;

        public delegate void OnCancelAddNewTemplate();
        public event OnCancelAddNewTemplate CancelAddNewTemplate;

        public delegate void OnSelectObjInAnotherTemplate(PMS_Template anotherTempl);
        public event OnSelectObjInAnotherTemplate SelectObjInAnotherTemplate;

        #endregion events



        #region handlers


        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (EditingTObject == null || Action != ActionMode.Edit) return;

            bool WasSaved;
            if (Save(out WasSaved, EditingTObject))
            {
                // When data was saved and someone listens, the panel stays in its current mode and
                // the refresh is left to the handler. Otherwise the panel returns to view mode
                // here.
                if (WasSaved && TObjectChanged != null)
                    TObjectChanged(OriginalNode);
                else
                    SetDefaultMode();
            }
        }
        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            if (EditingTObject == null || Action != ActionMode.Add) return;
            // In new-template mode an add needs a handler that creates the template, so the click
            // is ignored without one.
            if (IsRequiedAddTemplate && AddNewTemplate == null) return;


            if (Add())
            {
                if (TObjectChanged != null)
                    TObjectChanged(IsRequiedAddTemplate ? AddingNode : OriginalNode);
                IsRequiedAddTemplate = false;
                GetReadyForAdding();
            }
        }
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (EditingTObject == null || Action != ActionMode.Add) return;
            if (IsRequiedAddTemplate && AddNewTemplate == null) return;

            
            if (Add())
            {
                // Unlike Apply, this reports the added node and does not prepare a new entry.
                if (TObjectChanged != null)
                    TObjectChanged(AddingNode);
                IsRequiedAddTemplate = false;
            }
        }
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // The host is told before SetDefaultMode runs, because that call clears the flag this
            // check depends on.
            if (IsRequiedAddTemplate && CancelAddNewTemplate != null)
                CancelAddNewTemplate();
            SetDefaultMode();
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Direct editing is allowed only for nodes of the main template. Sub-link nodes go
            // through the postfix editor instead.
            if (!OriginalNode.IsNodeOfMainTemplate) return;

            if (ReLoad())
            {
                IsEditableMode = true;
                Action = ActionMode.Edit;
                txt_Name.Focus();
            }
        }

        private void txt_Name_TextChanged(object sender, TextChangedEventArgs e)
        {
            // While a new template is being added, its name follows the object name as the user
            // types.
            if (IsRequiedAddTemplate && EditingTObject.CurrentTemplate != null)
                EditingTObject.CurrentTemplate.Name = txt_Name.Text;
        }

        private void btn_EditPostfix_Click(object sender, RoutedEventArgs e)
        {
            // Only nodes that obey the main template may have their link postfix edited.
            if (!OriginalNode.IsNodeObeysToMainTemplate) return;

            if (ReLoad())
            {
                ActionForSubLinkTempl = ActionMode.Edit;
                txt_Postfix.Focus();
            }
        }
        private void btn_SaveTemplLink_Click(object sender, RoutedEventArgs e)
        {
            if (EditingTObjectLink == null || ActionForSubLinkTempl != ActionMode.Edit) return;

            // A name is required when the postfix is not used. The error is shown on the postfix
            // box and nothing is saved.
            if (!EditingTObjectLink.UsePostfix && string.IsNullOrWhiteSpace(EditingTObjectLink.Name))
            {
                ValidateHelper.SetError(txt_Postfix, global::Resources.Properties.Resources.txtEnterData);
                return;
            }

            bool WasSaved;
            if (Save(out WasSaved, EditingTObjectLink))
            {
                if (WasSaved && TObjectChanged != null)
                    TObjectChanged(OriginalNode);
                else
                    SetDefaultMode();
            }
        }
        private void btn_CancelTemplLink_Click(object sender, RoutedEventArgs e)
        {
            SetDefaultMode();
        }
        private void Btn_GoToSubTempl_Click(object sender, RoutedEventArgs e)
        {
            // Navigation applies only to nodes from another template. The host gets that template
            // through SelectObjInAnotherTemplate.
            if (OriginalNode.IsNodeOfMainTemplate) return;

            if (SelectObjInAnotherTemplate != null)
                SelectObjInAnotherTemplate(OriginalNode.TObject.CurrentTemplate);
        }
        private void HyperlinkCopyName_Click(object sender, RoutedEventArgs e)
        {
            // Copies the node's own object name into the link object being edited in the postfix
            // panel.
            EditingTObjectLink.Name = OriginalNode.TObject.Name;
        }

        private void TObjectDataPanel_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // In the designer the DataContext is not a real node, so the reset is skipped.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
           
            SetDefaultMode();
        }

        private void BtnShrinkFiles_Click(object sender, RoutedEventArgs e)
        {
            fileListPanel.IsMaximazedMode = false;
        }

        private void BtnExpandFiles_Click(object sender, RoutedEventArgs e)
        {
            fileListPanel.IsMaximazedMode = true;
        }

        private void BtnShowChangeInfo_Click(object sender, RoutedEventArgs e)
        {
            if (OriginalNode == null) return;

            // Change info is loaded for the node's object of the current template. The popup opens
            // only when that load succeeds.
            if (PMSModuleManager.LoadChangeInfo<PMS_TObject>(OriginalNode.TObjectOfCurTempl, false))
            {
                changeInfoPanel.ChangeInfo = OriginalNode.TObjectOfCurTempl.ChangeInfo;
                popupForViewObjChangeInfo.IsOpen = true;
            }
        }


        #endregion handlers
    }
}
