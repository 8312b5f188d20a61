/*
 * Coordinates a template editor window that holds a template tree list and three stacked panels
 * for object data, jobs and spares, switching between Add, Edit and View modes. Events from the
 * tree list and the object-data panel come through handlers here, which change Action, create the
 * working template and reload the tree after a change. Setting PanelInFullSize gives the whole
 * grid to one panel and shrinks the others. On load, a selector (passed in, or taken from
 * TemplateGroupExpandNodeSettings) picks what to open. Closing stores the expanded group nodes.
 */
using BaseApplicationClasses.Services;
using BaseLib.Services;
using DBServices.PMS;
using PMSModule.Managers;
using System;
using System.Linq;
using System.Windows;
using UIMessager.Services;
using Message = UIMessager.Services.Message;

namespace PMSModule.Forms.Templates {
    public partial class TemplateEditorForm {
        private enum TemplateEditorPanelType { Object, Jobs, Spares }

        /// <summary>
        /// Tells the form what to open on load: Template picks which template the list loads, and
        /// SelectTempl goes only as deep as the non-null members allow.
        /// </summary>
        public class TemplEditorSelector {
            public PMS_Template Template { get; set; }
            public PMS_TObject TObject { get; set; }
            public PMS_TJob TObjJob { get; set; }
            public PMS_TJob_Spare TJobSpare { get; set; }
            public PMS_TObject_Spare TObjSpare { get; set; }
        }

        public static readonly DependencyProperty ActionProperty
            = DependencyProperty.Register(
                "Action", typeof(ActionMode)
                , typeof(TemplateEditorForm)
                , new FrameworkPropertyMetadata(ActionMode.View)
                );
        public ActionMode Action {
            get { return (ActionMode)GetValue(ActionProperty); }
            // Assignments made straight through SetValue, such as from a binding, bypass this
            // wrapper and so skip SetDataContexts.
            set {
                SetValue(ActionProperty, value);
                SetDataContexts();
            }
        }

        /// <summary>
        /// Read from the tree list on each access, so it always follows the current selection.
        /// </summary>
        PMS_Template OriginalTemplate { get { return TmpListPanel.TemplateSelected; } }

        /// <summary>
        /// Working copy, set only while adding; any switch to a non-Add mode clears it to null,
        /// which makes the save button do nothing.
        /// </summary>
        PMS_Template EditedTemplate { get; set; }

        /// <summary>
        /// In Add mode the adding-name label is bound to the new template; every other mode drops
        /// the working copy.
        /// </summary>
        void SetDataContexts() {
            switch (Action) {
                case ActionMode.Add: { lbl_TmpAddingName.DataContext = EditedTemplate; } break;
                default: { EditedTemplate = null; } break;
            }
        }
        /// <summary>
        /// Edit when the tree has a template selected, otherwise View; because this goes through
        /// Action, it also clears EditedTemplate.
        /// </summary>
        void SetDefaultFormMode() { Action = OriginalTemplate != null ? ActionMode.Edit : ActionMode.View; }
        /// <summary>
        /// Builds a fresh copy from the selected template's Id. If nothing is selected, the null
        /// access is caught by the general handler, which shows a save-object error, and false is
        /// returned.
        /// </summary>
        bool ReLoadTmp() {
            try {
                EditedTemplate = new PMS_Template(OriginalTemplate.Id);
                return true;
            } catch (UIMessager.Services.UserMsgManager.UserMsgException ue) { ue.Show(); }
            catch (Exception se) { new UserMsg().Show(Message.MsgError.BaseType.SaveObject, se, true); }
            return false;
        }
        /// <summary>
        /// UserMsgException shows its own message; any other error shows an add-object message;
        /// either way false is returned.
        /// </summary>
        bool AddTmp() {
            try {
                EditedTemplate.AddComplex();
                return true;
            } catch (UIMessager.Services.UserMsgManager.UserMsgException ue) { ue.Show(); }
            catch (Exception se) { new UserMsg().Show(Message.MsgError.BaseType.AddObject, se, true); }
            return false;
        }

        TemplateEditorPanelType _panelInFullSize;
        /// <summary>
        /// The setter is what reflows the layout, so the panels only change when this is assigned.
        /// </summary>
        TemplateEditorPanelType PanelInFullSize {
            get { return _panelInFullSize; }
            set {
                _panelInFullSize = value;
                SetMaximazedPanel();
            }
        }

        #region Selector
        TemplEditorSelector SelectInTemplEditor;
        #endregion

        public TemplateEditorForm() {
            InitializeComponent();
            // The backing field already defaults to Object, but this assignment is needed to run
            // SetMaximazedPanel once.
            PanelInFullSize = TemplateEditorPanelType.Object;

            SetDefaultFormMode();

            #region TmpListPanel
            TmpListPanel.ReadyAddNewTemplate += TmpListPanel_AddNewTemplate;
            TmpListPanel.ReadyAddNewTObject += TmpListPanel_ReadyAddNewTObject;
            TmpListPanel.ReadyEditTObject += TmpListPanel_ReadyEditTObject;
            #endregion

            #region TemplObjData
            TemplObjData.TObjectChanged += TemplObjData_TObjectChanged;
            TemplObjData.AddNewTemplate += TemplObjData_AddNewTemplate;
            TemplObjData.CancelAddNewTemplate += TemplObjData_CancelAddNewTemplate;
            TemplObjData.SelectObjInAnotherTemplate += TemplObjData_SelectObjInAnotherTemplate;
            #endregion
        }

        /// <summary>
        /// The chained constructor runs first, so the selector is stored after the handlers are
        /// attached and before Loaded reads it.
        /// </summary>
        public TemplateEditorForm(TemplEditorSelector selectInTemplEditor)
            : this() {
            SelectInTemplEditor = selectInTemplEditor;
        }

        #region HandlerEvents
        /// <summary>
        /// In Add mode the new template has just been saved, so the whole list is reloaded around
        /// it and the form returns to Edit or View; otherwise only the changed node is refreshed.
        /// </summary>
        void TemplObjData_TObjectChanged(PMS_TemplateNode node) {
            if (Action == ActionMode.Add) {
                TmpListPanel.LoadTmpList(EditedTemplate);
                SetDefaultFormMode();
            } else {
                TmpListPanel.ReLoadTmpTree(node);
            }
        }

        /// <summary>
        /// Gives the object-data panel the added template, or null when AddTmp failed.
        /// </summary>
        PMS_Template TemplObjData_AddNewTemplate() { return AddTmp() ? EditedTemplate : null; }

        void TemplObjData_CancelAddNewTemplate() { SetDefaultFormMode(); }

        /// <summary>
        /// The group comes from a selected group with a positive Id; failing that, from the
        /// selected template; otherwise it keeps its default.
        /// </summary>
        void TmpListPanel_AddNewTemplate() {
            PanelInFullSize = TemplateEditorPanelType.Object;
            EditedTemplate = new PMS_Template();
            if ((TmpListPanel.TGroupSelected != null) && (TmpListPanel.TGroupSelected.Id > 0)) {
                EditedTemplate.IdTGroup = TmpListPanel.TGroupSelected.Id;
            } else if (TmpListPanel.TemplateSelected != null) {
                EditedTemplate.IdTGroup = TmpListPanel.TemplateSelected.IdTGroup;
            }

            // Set after EditedTemplate is created so that SetDataContexts binds the label to the
            // new object.
            Action = ActionMode.Add;
            TemplObjData.GetReadyForAdding(EditedTemplate);
        }

        void TmpListPanel_ReadyAddNewTObject() {
            PanelInFullSize = TemplateEditorPanelType.Object;
            TemplObjData.GetReadyForAdding(null);
        }
        void TmpListPanel_ReadyEditTObject() {
            PanelInFullSize = TemplateEditorForm.TemplateEditorPanelType.Object;
            TemplObjData.GetReadyForEditing();
        }

        void TemplObjData_SelectObjInAnotherTemplate(PMS_Template anotherTempl) {
            TmpListPanel.Select(anotherTempl, TmpListPanel.NodeSelected);
        }

        /// <summary>
        /// Skipped in the designer. If the tree list fails to load, the window closes before any
        /// selection is tried.
        /// </summary>
        private void EditorForm_Loaded(object sender, RoutedEventArgs e) {
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) {
                if (SelectInTemplEditor == null) { SelectInTemplEditor = TemplateGroupExpandNodeSettings.GetTemplEditorSelector(); }
                PMS_Template curTemplate = SelectInTemplEditor != null ? SelectInTemplEditor.Template : null;
                if (!TmpListPanel.LoadTmpList(curTemplate)) { Close(); }
                else { SelectTempl(); }
            }
        }

        /// <summary>
        /// Only Add mode saves here; in Edit or View the switch matches nothing.
        /// </summary>
        private void btn_SaveTmp_Click(object sender, RoutedEventArgs e) {
            if (EditedTemplate == null) { return; }

            switch (Action) {
                case ActionMode.Add: {
                        if (AddTmp()) {
                            TmpListPanel.LoadTmpList(EditedTemplate);
                            SetDefaultFormMode();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Any change of the name label's data context resets the mode to Edit or View.
        /// </summary>
        private void lbl_TmpName_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) { SetDefaultFormMode(); }
        #endregion

        #region SetMaximazedGrid
        /// <summary>
        /// Exactly one panel gets star height and the maximized flag; for example with Jobs,
        /// rowJobs is 1* and BtnExpandJobs collapses, while the Object and Spares rows go to Auto
        /// and keep their expand buttons.
        /// </summary>
        void SetMaximazedPanel() {
            TemplObjData.IsMaximazedMode = PanelInFullSize == TemplateEditorPanelType.Object;
            TemplJobList.IsMaximazedMode = PanelInFullSize == TemplateEditorPanelType.Jobs;
            TemplSpareList.IsMaximazedMode = PanelInFullSize == TemplateEditorPanelType.Spares;

            BtnExpandObject.Visibility = PanelInFullSize == TemplateEditorPanelType.Object ? Visibility.Collapsed : Visibility.Visible;
            BtnExpandJobs.Visibility = PanelInFullSize == TemplateEditorPanelType.Jobs ? Visibility.Collapsed : Visibility.Visible;
            BtnExpandSpares.Visibility = PanelInFullSize == TemplateEditorPanelType.Spares ? Visibility.Collapsed : Visibility.Visible;

            rowObject.Height = PanelInFullSize == TemplateEditorPanelType.Object ? new GridLength(1, GridUnitType.Star) : GridLength.Auto;
            rowJobs.Height = PanelInFullSize == TemplateEditorPanelType.Jobs ? new GridLength(1, GridUnitType.Star) : GridLength.Auto;
            rowSpares.Height = PanelInFullSize == TemplateEditorPanelType.Spares ? new GridLength(1, GridUnitType.Star) : GridLength.Auto;
        }

        private void BtnExpandObject_Click(object sender, RoutedEventArgs e) { PanelInFullSize = TemplateEditorPanelType.Object; }

        private void BtnExpandJobs_Click(object sender, RoutedEventArgs e) { PanelInFullSize = TemplateEditorPanelType.Jobs; }

        private void BtnExpandSpares_Click(object sender, RoutedEventArgs e) { PanelInFullSize = TemplateEditorPanelType.Spares; }

        /// <summary>
        /// The object is selected first; a job then maximizes Jobs and, if a job spare is given,
        /// opens the job's spare sub-panel. TObjSpare is used only when there is no job.
        /// </summary>
        void SelectTempl() {
            if (SelectInTemplEditor == null) { return; }
            if (SelectInTemplEditor.TObject == null) { return; }
            TmpListPanel.Select(SelectInTemplEditor.TObject);
            if (SelectInTemplEditor.TObjJob != null) {
                PanelInFullSize = TemplateEditorPanelType.Jobs;
                TemplJobList.Select(SelectInTemplEditor.TObjJob);
                if (SelectInTemplEditor.TJobSpare != null) {
                    TemplJobList.sparesForJobPanel.IsMaximazedMode = true;
                    TemplJobList.sparesForJobPanel.spareListPanelForJob.Select(SelectInTemplEditor.TJobSpare);
                }
            } else if (SelectInTemplEditor.TObjSpare != null) {
                PanelInFullSize = TemplateEditorPanelType.Spares;
                TemplSpareList.spareListPanel.Select(SelectInTemplEditor.TObjSpare);
            }
        }

        /// <summary>
        /// Only the expanded-node state is kept; an unsaved template being added is not saved here.
        /// </summary>
        private void EditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            TmpListPanel.SaveExpandedNodesForGroupsToSettings();
        }
        #endregion
    }
}
