/*
 * Window for adding a new object under a parent node or editing an existing one, chosen by the
 * ActionMode passed to the constructor. In Add mode a fresh object is created from the parent
 * node's partition and object; in Edit mode a new instance is built from the node object's Id. The
 * edited object lives in EditPanel's DataContext. The buttons validate it, add or save it through
 * ObjectManager, and invoke the RefreshObjList callback with the affected object. Closing is
 * intercepted so that unsaved input can be finished or the close cancelled.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using BaseLib.Services;
using Resources.Validators;
using Shared;
using Shared.Services;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using static PMSModule.PMSModuleManager;
using DBServices.PMS;
using DBServices.EDM;
using DBServices;
using ObjectManager = PMSModule.ObjectManager;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Object
{
    /// <summary>
    /// Interaction logic for ObjectEditForm.xaml
    /// </summary>
    public partial class ObjectEditForm : Window
    {
        #region Properties

        #region Dependency

        /// <summary>
        /// Defaults to View; the constructor sets it, and CheckFinishUserWork reads it to decide
        /// what counts as unsaved work.
        /// </summary>
        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }
        public static readonly DependencyProperty ActionProperty =
        DependencyProperty.Register("Action", typeof(ActionMode), typeof(ObjectEditForm), new FrameworkPropertyMetadata(ActionMode.View));

        public PMS_Object SourceObject
        {
            get { return (PMS_Object)GetValue(SourceObjectProperty); }
            set { SetValue(SourceObjectProperty, value); }
        }
        public static readonly DependencyProperty SourceObjectProperty =
        DependencyProperty.Register("SourceObject", typeof(PMS_Object), typeof(ObjectEditForm), new FrameworkPropertyMetadata(null));

        #endregion

        /// <summary>
        /// Callback type for refreshing the caller's object list; expandSelectedNode is true only
        /// on the Apply path, and this form ignores the returned bool.
        /// </summary>
        public delegate bool OnSavingChanges(PMS_Object Obj, bool expandSelectedNode = false);
        public event OnSavingChanges RefreshObjList;
        /// <summary>
        /// True once the constructor has prepared an object; it stays false after a failed reload
        /// and for any mode other than Add or Edit.
        /// </summary>
        public bool IsSuccessfulLoad { get; private set; }

        private PMS_ObjectNode ParentNode { get; set; }

        /// <summary>
        /// Kept as EditPanel's DataContext rather than in a field, so assigning a new object
        /// rebinds every edit control at once.
        /// </summary>
        private PMS_Object CurrentObject
        {
            get => (PMS_Object)EditPanel.DataContext;
            set => EditPanel.DataContext = value;
        }
        #endregion

        #region Construction
        /// <summary>
        /// In View mode neither branch runs, so CurrentObject stays null and the Save, Apply and
        /// Add handlers return at once.
        /// </summary>
        public ObjectEditForm(PMS_ObjectNode parentOrCurrentNode, ActionMode action, OnSavingChanges refreshObjList)
        {
            InitializeComponent();

            Action = action;
            RefreshObjList = refreshObjList;
            if (action == ActionMode.Add)
            {
                ParentNode = parentOrCurrentNode;
                IsSuccessfulLoad = GetReadyForAdding();
            }
            else if (action == ActionMode.Edit)
            {
                // SourceObject keeps the node's own object, while ReLoadObj puts a separate
                // instance built from its Id into the edit panel.
                SourceObject = parentOrCurrentNode.Object;
                IsSuccessfulLoad = ReLoadObj(parentOrCurrentNode.Object);
            }
        }

        static ObjectEditForm()
        {

        }

        #region Support Methods

        /// <summary>
        /// Any failure while building the instance is shown to the user and reported as false;
        /// CurrentObject then keeps its previous value.
        /// </summary>
        bool ReLoadObj(PMS_Object obj)
        {
            try
            {
                CurrentObject = new PMS_Object(obj.Id);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Standart, ex);
            }
            return false;
        }
        private bool GetReadyForAdding()
        {
            // Each call replaces CurrentObject with a new object under the same parent, which is
            // how Apply starts the next entry.
            CurrentObject = ObjectManager.CreateNewObj(ParentNode.Partition, ParentNode.Object);
            txt_Name.Focus();
            return true;
        }
        private bool Validator_HasErrors()
        {
            // Name is required only when the object uses no template and the user may change its
            // base properties; only null fails, so an empty string passes this check.
            if (!CurrentObject.IsUseTemplate && Module.UserAccess.IsEntityBaseProperties_modifiable(CurrentObject))
            {
                if (CurrentObject.Name == null)
                {
                    ValidateHelper.SetError(txt_Name, global::Resources.Properties.Resources.txtEnterData);
                    return true;
                }
            }
            return false;
        }
        private bool AddObj()
        {
            // The || stops at the first failing check, so the name-required error is not set when
            // the text box already reports an error.
            if (ValidateHelper.HasErrors(txt_Name, true) || Validator_HasErrors())
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            return ObjectManager.AddObj(CurrentObject);
        }

        private bool SaveObj(out bool WasSaved)
        {
            WasSaved = false;

            // The non-short-circuit | runs both checks, so every error marker is set before the
            // message is shown.
            if (ValidateHelper.HasErrors(txt_Name) | Validator_HasErrors())
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            return ObjectManager.SaveObj(CurrentObject, out WasSaved);
        }

        bool AddingExecuteOnce()
        {
            return AddingExecute();
        }
        /// <summary>
        /// After a successful add, Apply (isAply true) refreshes with the parent object and asks
        /// for node expansion; a plain add refreshes with the new object itself.
        /// </summary>
        bool AddingExecute(bool isAply = false)
        {
            if (AddObj())
            {
                RefreshObjList?.Invoke(isAply ? ParentNode.Object : CurrentObject, isAply);
                return true;
            }
            return false;
        }

        bool SavingExecute()
        {
            if (SaveObj(out bool WasSaved))
            {
                // The list is refreshed only when ObjectManager reports that something was
                // written; a save that writes nothing still returns true, so the window closes.
                if (WasSaved)
                    RefreshObjList?.Invoke(CurrentObject);
                return true;
            }
            return false;
        }

        #endregion
        #endregion

        #region Events

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentObject == null) return;
            if (SavingExecute()) Close();
        }

        /// <summary>
        /// Apply keeps the window open: after a successful add it prepares a blank object under the
        /// same parent.
        /// </summary>
        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentObject == null) return;
            if (AddingExecute(isAply: true)) GetReadyForAdding();
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentObject == null) return;
            if (AddingExecuteOnce()) Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #region Preview

        /// <summary>
        /// Both preview buttons open the popup only when FullObjDataPan.LoadData returns true.
        /// </summary>
        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            popupForViewObject.IsOpen = FullObjDataPan.LoadData();
        }

        private void BtnShowModification_Click(object sender, RoutedEventArgs e)
        {
            popupForViewObject.IsOpen = FullObjDataPan.LoadData();
        }

        #endregion

        /// <summary>
        /// Each clear button sets only one field's BySelf value to null.
        /// </summary>
        private void BtnClearName_Click(object sender, RoutedEventArgs e)
        {
            CurrentObject.NameBySelf = null;
        }

        private void BtnClearType_Click(object sender, RoutedEventArgs e)
        {
            CurrentObject.TypeBySelf = null;
        }

        private void BtnClearProducer_Click(object sender, RoutedEventArgs e)
        {
            CurrentObject.ProducerBySelf = null;
        }
        #region public methods

        /// <summary>
        /// Returns true when the close should be cancelled. Focus moves to btnCancel first, so a
        /// text box still being edited loses focus and its LostFocus-triggered binding writes the
        /// value into CurrentObject before the checks run.
        /// </summary>
        public bool CheckFinishUserWork()
        {
            btnCancel.Focus();
            // Unsaved work means: in Add mode, an object not yet stored (Id <= 0) with any data
            // entered; in Edit mode, changed properties or validation errors inside EditPanel.
            // Only then is Complate called with the add and save routines, and a false result from
            // it cancels the close.
            if ((Action == ActionMode.Add && CurrentObject.Id <= 0 && WasAddingObjectChanged())
                || (Action == ActionMode.Edit && (CurrentObject.WasPropertiesValuesChanged
                    || ValidateHelper.HasErrors(EditPanel))))

                return !FormActionsCompletion.Complate(Action, AddingExecuteOnce, SavingExecute);

            return false;
        }

        protected bool WasAddingObjectChanged()
        {
            return !IsObjectEnteringEmpty();
        }

        /// <summary>
        /// True when nothing has been entered: every listed text is null or empty and neither flag
        /// is true, with null counting as not set. Example: with only SerialNumber = "A1" the
        /// result is false, so closing an Add form goes through Complate.
        /// </summary>
        public bool IsObjectEnteringEmpty()
        {
            return string.IsNullOrEmpty(CurrentObject.NameBySelf)
                && string.IsNullOrEmpty(CurrentObject.Producer)
                && string.IsNullOrEmpty(CurrentObject.Type)
                && string.IsNullOrEmpty(CurrentObject.SerialNumber)
                && string.IsNullOrEmpty(CurrentObject.CatalogueNumber)
                && string.IsNullOrEmpty(CurrentObject.ProductionYear)
                && CurrentObject.IsCritical != true
                && CurrentObject.IsSystem != true;
        }

        #endregion

        /// <summary>
        /// This also runs after the Close() calls in the Save and Add handlers, so the unsaved-work
        /// check is repeated then.
        /// </summary>
        private void ObjectForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = CheckFinishUserWork();
        }
        #endregion
    }
}
