/*
 * Provides a WPF window for adding or editing a spare part, either as a reference attached to an
 * owning entity (PMS_IRefSpare) or as a library entry in a material catalogue section
 * (PMS_SpareLib). Each public constructor fixes the mode and calls a GetReadyFor... method, which
 * obtains the entity through RefSpareManager, fills the unit and manufacturer-catalogue combo
 * boxes once and focuses a field. Buttons route to Add or Save, which validate, check
 * catalogue-number uniqueness, persist through RefSpareManager and then call whichever refresh
 * callback the caller registered. Whether a reference is being handled is decided throughout by
 * whether CurrentRefSpare is null. The Closing handler can cancel closing while unsaved input
 * remains.
 */
using BaseLib;
using BaseLib.Services;
using DBServices;
using DBServices.PMS;
using PMSModule.Properties;
using Resources.Validators;
using Shared.Services;
using UIMessager.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PMSModule.Forms.SpareLibrary
{
    public partial class SpareForm : Window
    {

        #region Fields

        /// <summary>
        /// Callback the caller supplies so it can reload its list after a reference spare is added
        /// or saved; it receives the form's current reference.
        /// </summary>
        public delegate bool OnSavingChangesOfRef(PMS_IRefSpare SpareRef);
        public delegate bool OnSavingChangesOfSpareLib(PMS_SpareLib Spare);

        /// <summary>
        /// Registered in the static constructor; these dependency properties back the public
        /// wrappers below so XAML can bind to them.
        /// </summary>
        public static DependencyProperty CurrentRefSpareProperty;

        public static DependencyProperty CurrentSpareLibProperty;

        public static DependencyProperty IsMaximazedModeProperty;

        public static DependencyProperty ActionProperty;

        public static DependencyProperty VisibleInCompanyProperty;

        #endregion


        #region Properties

        /// <summary>
        /// Backed directly by the unit combo box's ItemsSource, so null means units are not loaded
        /// yet; the GetReadyFor... methods load them only in that case and reuse them when called
        /// again after Apply.
        /// </summary>
        private List<Unit> Units { get { return (List<Unit>)cmb_Unit.ItemsSource; } set { cmb_Unit.ItemsSource = value; } }

        public PMS_IRefSpare CurrentRefSpare { get { return (PMS_IRefSpare)GetValue(CurrentRefSpareProperty); } set { SetValue(CurrentRefSpareProperty, value); } }

        public PMS_SpareLib CurrentSpareLib { get { return (PMS_SpareLib)GetValue(CurrentSpareLibProperty); } set { SetValue(CurrentSpareLibProperty, value); } }

        /// <summary>
        /// Set only by the editing paths and read by Save to tell whether the catalogue number was
        /// changed.
        /// </summary>
        private PMS_SpareLib SourceSpareLib { get; set; }

        /// <summary>
        /// Same lazy pattern as Units, backed by the catalogue combo box; a null list after loading
        /// is treated as a failed preparation.
        /// </summary>
        private ObservableCollection<EntityItem<PMS_SpareManufacturerCatalog>> SpareManufacturerCatalogList
        { get { return (ObservableCollection<EntityItem<PMS_SpareManufacturerCatalog>>)cmb_Catalogs.ItemsSource; } set { cmb_Catalogs.ItemsSource = value; } }

        public bool IsMaximazedMode
        {
            get
            {
                return (bool)GetValue(IsMaximazedModeProperty);
            }
            set
            {
                SetValue(IsMaximazedModeProperty, value);
            }
        }

        public ActionMode Action
        {
            get
            {
                return (ActionMode)GetValue(ActionProperty);
            }
            set
            {
                SetValue(ActionProperty, value);
            }
        }

        public Visibility VisibleInCompany
        {
            get
            {
                return (Visibility)GetValue(VisibleInCompanyProperty);
            }
            set
            {
                SetValue(VisibleInCompanyProperty, value);
            }
        }

        /// <summary>
        /// Read by the Loaded handler, which closes the window when this is false.
        /// </summary>
        private bool IsLoadedSuccessful { get; set; }

        #endregion


        /// <summary>
        /// RefreshSpareList calls the reference event first and the library event only when the
        /// reference event is unset.
        /// </summary>
        public event OnSavingChangesOfRef RefreshSpareListAfterRefModify;
        public event OnSavingChangesOfSpareLib RefreshSpareListAfterSpareLibModify;

        #region ctor

        /// <summary>
        /// Action and VisibleInCompany are set before InitializeComponent; the catalogue-related
        /// part is Visible only when the running module is Company.
        /// </summary>
        private SpareForm(ActionMode action)
        {
            Action = action;
            VisibleInCompany = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company ? Visibility.Visible : Visibility.Collapsed;
            InitializeComponent();
        }

        /// <summary>
        /// Add mode for a new reference under an owner; the reference's own SpareLib becomes the
        /// library entry being edited.
        /// </summary>
        public SpareForm(PMS_IChangingEntityExpansion spareOwner, OnSavingChangesOfRef RefreshMethod) : this(ActionMode.Add)
        {
            RefreshSpareListAfterRefModify += RefreshMethod;
            GetReadyForAddingTo(spareOwner);
            IsLoadedSuccessful = true;
            TransformFormInterfaceDependentRefType();
        }

        /// <summary>
        /// Add mode for a bare library entry; CurrentRefSpare stays null, which switches Add, Save,
        /// validation and layout to library handling.
        /// </summary>
        public SpareForm(PMS_MaterialCatalogueSection section, OnSavingChangesOfSpareLib RefreshMethod) : this(ActionMode.Add)
        {
            RefreshSpareListAfterSpareLibModify += RefreshMethod;
            GetReadyForAddingTo(section);
            IsLoadedSuccessful = true;
            TransformFormInterfaceDependentRefType();
        }

        /// <summary>
        /// Layout is adjusted only after a successful reload, because it reads
        /// CurrentRefSpare.Owner.
        /// </summary>
        public SpareForm(PMS_IRefSpare refSpare, OnSavingChangesOfRef RefreshMethod) : this(ActionMode.Edit)
        {
            RefreshSpareListAfterRefModify += RefreshMethod;
            IsLoadedSuccessful = GetReadyForEditing(refSpare);
            if (IsLoadedSuccessful) TransformFormInterfaceDependentRefType();
        }

        public SpareForm(PMS_SpareLib spare, OnSavingChangesOfSpareLib RefreshMethod) : this(ActionMode.Edit)
        {
            RefreshSpareListAfterSpareLibModify += RefreshMethod;
            IsLoadedSuccessful = GetReadyForEditing(spare);
            TransformFormInterfaceDependentRefType();
        }

        
        /// <summary>
        /// Defaults: IsMaximazedMode false, Action None, VisibleInCompany Visible; the two entity
        /// properties default to null.
        /// </summary>
        static SpareForm()
        {
            CurrentRefSpareProperty = DependencyProperty.Register("CurrentRefSpare", typeof(PMS_IRefSpare), typeof(SpareForm));
            CurrentSpareLibProperty = DependencyProperty.Register("CurrentSpareLib", typeof(PMS_SpareLib), typeof(SpareForm));
            FrameworkPropertyMetadata md = new FrameworkPropertyMetadata(false);
            IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(SpareForm), md);

            FrameworkPropertyMetadata md2 = new FrameworkPropertyMetadata(ActionMode.None);
            ActionProperty = DependencyProperty.Register("Action", typeof(ActionMode), typeof(SpareForm), md2);

            FrameworkPropertyMetadata md3 = new FrameworkPropertyMetadata(Visibility.Visible);
            VisibleInCompanyProperty = DependencyProperty.Register("VisibleInCompany", typeof(Visibility), typeof(SpareForm), md3);
        }

        #endregion

        #region interface

        /// <summary>
        /// Creates a blank reference for the owner through RefSpareManager; returns false when
        /// units or the catalogue list cannot be loaded, leaving the new entity in place.
        /// </summary>
        public bool GetReadyForAddingTo(PMS_IChangingEntityExpansion spareOwner)
        {
            CurrentRefSpare = RefSpareManager.CreateRefSpare(spareOwner);
            CurrentSpareLib = CurrentRefSpare.SpareLib;

            if (Units == null && !LoadUnits()) return false;

            if(SpareManufacturerCatalogList == null) SpareManufacturerCatalogList = DirectoriesManager.GetSpareManufacturerCatalogItems(false);
            if (SpareManufacturerCatalogList == null) return false;

            txt_Name.Focus();
            return true;
        }

        /// <summary>
        /// Does not touch CurrentRefSpare, so it must still be null for the form to stay in library
        /// mode.
        /// </summary>
        public bool GetReadyForAddingTo(PMS_MaterialCatalogueSection section)
        {
            CurrentSpareLib = RefSpareManager.CreateSpareLibForMCatalogueSection(section);
            if (Units == null && !LoadUnits()) return false;
            
            if(SpareManufacturerCatalogList == null) SpareManufacturerCatalogList = DirectoriesManager.GetSpareManufacturerCatalogItems(false);
            if (SpareManufacturerCatalogList == null) return false;

            txt_Name.Focus();
            return true;
        }

        /// <summary>
        /// Works on a freshly reloaded copy; a null reload reports failure. Focus goes to the
        /// redefine box when the reference uses a template and to the plain required-number box
        /// otherwise.
        /// </summary>
        public bool GetReadyForEditing(PMS_IRefSpare spare)
        {
            CurrentRefSpare = RefSpareManager.ReloadRefSpare(spare);
            if (CurrentRefSpare == null) return false;
            CurrentSpareLib = CurrentRefSpare.SpareLib;


            if (Units == null && !LoadUnits()) return false;

            // This is the caller's original SpareLib, not the reloaded one, so Save compares edits
            // against what the caller had.
            SourceSpareLib = spare.SpareLib;

            if (SpareManufacturerCatalogList == null) SpareManufacturerCatalogList = DirectoriesManager.GetSpareManufacturerCatalogItems(false);
            if (SpareManufacturerCatalogList == null) return false;

            if (CurrentRefSpare.IsUseTemplate)
                txt_RedifineRequiredNumber.Focus();
            else
                txt_RequiredNumber.Focus();


            return true;
        }

        public bool GetReadyForEditing(PMS_SpareLib spare)
        {
            CurrentSpareLib = RefSpareManager.ReloadSpareLib(spare);
            if (CurrentSpareLib == null) return false;

            if (Units == null && !LoadUnits()) return false;
            SourceSpareLib = spare;
            
            if (SpareManufacturerCatalogList == null) SpareManufacturerCatalogList = DirectoriesManager.GetSpareManufacturerCatalogItems(false);
            if (SpareManufacturerCatalogList == null) return false;

            txt_Name.Focus();
            return true;
        }

        /// <summary>
        /// Failures are shown to the user and reported as false; a UserMsgException shows its own
        /// message, anything else is shown as a database error.
        /// </summary>
        private bool LoadUnits()
        {
            try
            {
                Units = Unit.GetValues();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.DatabaseError, ex); }

            return false;
        }
        
        /// <summary>
        /// Calls at most one callback and returns its result; with neither set it returns false.
        /// </summary>
        private bool RefreshSpareList()
        {
            if(RefreshSpareListAfterRefModify != null)
                return RefreshSpareListAfterRefModify(this.CurrentRefSpare);
            else if (RefreshSpareListAfterSpareLibModify != null)
                return RefreshSpareListAfterSpareLibModify(this.CurrentSpareLib);

            return false;
        }

        /// <summary>
        /// WasSaved stays false unless the manager sets it. Validation here does not push values to
        /// the source. The uniqueness check runs only when the catalogue number is non-empty and
        /// differs from SourceSpareLib's: "A-100" edited to "A-101" is checked, an unchanged
        /// "A-100" is not. A duplicate blocks saving unless Catalogue is "1C". Exceptions from the
        /// check are shown, then execution still reaches the save.
        /// </summary>
        private bool Save(out bool WasSaved)
        {
            WasSaved = false;
            if (Validator_HasErrors())
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            if (!string.IsNullOrEmpty(CurrentSpareLib.CatalogueNumber) && CurrentSpareLib.CatalogueNumber.CompareTo(SourceSpareLib.CatalogueNumber) != 0)
            {
                try
                {
                    if (CurrentSpareLib.IsContainInMaterialCatalogue && CurrentSpareLib.IsExistSpareWithSameCatalogNum())
                    {
                        if (CurrentSpareLib.Catalogue.CompareTo("1C") != 0)
                        {
                            UIMessager.Services.Message.MsgInformation.Show(string.Format(ResourcesMsg.mErNotUniqueCatalogNum, CurrentSpareLib.CatalogueNumber, CurrentSpareLib.Catalogue));
                            txt_CatalogNum.Focus();
                            return false;
                        }
                    }

                }
                catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
                catch (Exception ex) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.DatabaseError, ex); }
            }

            // A reference is saved through SaveRefSpare; in library mode only the SpareLib is
            // saved.
            return CurrentRefSpare != null ? RefSpareManager.SaveRefSpare(CurrentRefSpare, out WasSaved) : RefSpareManager.SaveSparelib(CurrentSpareLib, out WasSaved);
        }

        /// <summary>
        /// Validation first pushes pending field values into the bound source. A new entry has no
        /// previous number to compare, so any non-empty catalogue number is checked. Here
        /// exceptions abort the add and return false.
        /// </summary>
        private bool Add()
        {

            if (Validator_HasErrors(true))
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            try
            {
                if (!string.IsNullOrEmpty(CurrentSpareLib.CatalogueNumber) && CurrentSpareLib.IsContainInMaterialCatalogue && CurrentSpareLib.IsExistSpareWithSameCatalogNum())
                {
                    if (CurrentSpareLib.Catalogue.CompareTo("1C") != 0)
                    {
                        UIMessager.Services.Message.MsgInformation.Show(string.Format(ResourcesMsg.mErNotUniqueCatalogNum, CurrentSpareLib.CatalogueNumber, CurrentSpareLib.Catalogue));
                        txt_CatalogNum.Focus();
                        return false;
                    }
                }

                return CurrentRefSpare != null ? RefSpareManager.AddNewRefSpare(CurrentRefSpare) : RefSpareManager.AddNewSpareLib(CurrentSpareLib);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.DatabaseGeneralError, ex); }

            return false;
        }

        /// <summary>
        /// Checks the EditFields container and, only for references, the required-number box
        /// matching IsUseTemplate; library mode skips both boxes.
        /// </summary>
        private bool Validator_HasErrors(bool updateSource = false)
        {
            bool hasError = ValidateHelper.HasErrors(EditFields, updateSource);
            bool RequirNumberHasErrors = CurrentRefSpare != null && (CurrentRefSpare.IsUseTemplate ? ValidateHelper.HasErrors(txt_RedifineRequiredNumber, updateSource)
                                                                                        : ValidateHelper.HasErrors(txt_RequiredNumber, updateSource));
            return hasError | RequirNumberHasErrors;
        }
        
        /// <summary>
        /// Returns true when closing should be cancelled. Focus moves to the cancel button before
        /// the entity state is read. Add mode counts only while the entry is not yet stored (a null
        /// reference counts as stored) and something was entered; for example, library mode with
        /// SpareLib Id 0 and Name "Bolt" qualifies. Edit mode counts on any changed property or a
        /// validation error. Closing is then cancelled unless FormActionsCompletion.Complate
        /// returns true.
        /// </summary>
        public bool CheckFinishUserWork()
        {
            btnCancel.Focus();
            if (CurrentSpareLib == null) return false;
            return (Action == ActionMode.Add && !((CurrentRefSpare == null || CurrentRefSpare.Id > 0) && CurrentSpareLib.Id > 0) && WasAddingRefSpareChanged()
                 || Action == ActionMode.Edit && ((CurrentRefSpare != null && CurrentRefSpare.WasPropertiesValuesChanged || CurrentSpareLib.WasPropertiesValuesChanged) || Validator_HasErrors()))

                 && !FormActionsCompletion.Complate(Action, AddingExecute, SavingExecute);
        }

        /// <summary>
        /// True when either the library fields or the reference fields differ from a blank entry.
        /// </summary>
        protected bool WasAddingRefSpareChanged()
        {
            return !IsSpareEnteringEmpty() || !IsRefSpareEnteringEmpty();
        }

        /// <summary>
        /// A blank entry has empty text fields, unit pcs and no manufacturer catalogue chosen.
        /// </summary>
        public bool IsSpareEnteringEmpty()
        {
            return String.IsNullOrEmpty(CurrentSpareLib.Name) &&
                    CurrentSpareLib.Unit == UnitValue.pcs &&
                    String.IsNullOrEmpty(CurrentSpareLib.Parameters) &&
                    String.IsNullOrEmpty(CurrentSpareLib.AdditionalInfo) &&
                    String.IsNullOrEmpty(CurrentSpareLib.CatalogueNumber) &&
                    !CurrentSpareLib.IdManufacturerCatalog.HasValue;
        }

        /// <summary>
        /// A null reference counts as empty, so library mode depends only on the SpareLib fields; a
        /// reference is empty when RequiredNumber is 0 and IsNotUsed is false.
        /// </summary>
        public bool IsRefSpareEnteringEmpty()
        {
            return CurrentRefSpare == null || (CurrentRefSpare.RequiredNumber == 0 && !CurrentRefSpare.IsNotUsed);
        }

        #endregion

        #region ext proc

        /// <summary>
        /// Hides the required-number panel in library mode or when the owner is a catalogue
        /// section. Object owners show the "on board" labels, job owners show the "required number"
        /// labels, and any other owner keeps the XAML defaults.
        /// </summary>
        public void TransformFormInterfaceDependentRefType()
        {
            if (CurrentRefSpare == null || CurrentRefSpare.Owner is PMS_MaterialCatalogueSection)
                RequiredNumberPanel.Visibility = Visibility.Collapsed;
            else
            {
                if (CurrentRefSpare.Owner is PMS_TObject || CurrentRefSpare.Owner is PMS_Object)
                {
                    lbl_SpareRequiredOnBoard.Visibility = lbl_SpareRequiredOnBoardFromTempl.Visibility = Visibility.Visible;
                    lbl_SpareRequiredNumber.Visibility = lbl_SpareRequiredNumberFromTempl.Visibility = Visibility.Collapsed;
                }
                else if (CurrentRefSpare.Owner is PMS_TJob || CurrentRefSpare.Owner is PMS_Job)
                {
                    lbl_SpareRequiredOnBoard.Visibility = lbl_SpareRequiredOnBoardFromTempl.Visibility = Visibility.Collapsed;
                    lbl_SpareRequiredNumber.Visibility = lbl_SpareRequiredNumberFromTempl.Visibility = Visibility.Visible;

                }
            }
        }

        #endregion


        #region handlers

        /// <summary>
        /// Adds, notifies the caller, then prepares a blank entity for the same owner or section so
        /// the window stays open for the next entry.
        /// </summary>
        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            if (Add())
            {
                RefreshSpareList();
                if(CurrentRefSpare != null)
                    GetReadyForAddingTo(CurrentRefSpare.Owner);
                else
                    GetReadyForAddingTo(CurrentSpareLib.Section);
            }
        }

        /// <summary>
        /// Closes only when the add succeeded.
        /// </summary>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (AddingExecute()) Close();
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if(SavingExecute()) Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The popup opens only when the panel reports that its data loaded.
        /// </summary>
        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            popupForViewSpare.IsOpen = spareFullDataPanel.LoadData();
        }

        /// <summary>
        /// Only references implementing PMS_IRefEntitySpare carry a self-defined required number;
        /// clearing sets it to null.
        /// </summary>
        private void Btn_ClearReqNum(object sender, RoutedEventArgs e)
        {
            if (CurrentRefSpare != null && CurrentRefSpare is PMS_IRefEntitySpare)
                (CurrentRefSpare as PMS_IRefEntitySpare).RequiredNumberBySelf = null;
        }

        private bool AddingExecute()
        {
            if(Add())
            {
                RefreshSpareList();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes only when something was actually written, but reports success, and so lets the
        /// window close, either way.
        /// </summary>
        private bool SavingExecute()
        {
            bool WasSaved;
            if (Save(out WasSaved))
            {
                if (WasSaved) RefreshSpareList();
                return true;
            }

            return false;
        }

        /// <summary>
        /// A failed preparation closes the window as soon as it is shown.
        /// </summary>
        private void spareForm_Loaded(object sender, RoutedEventArgs e)
        {
            if (!IsLoadedSuccessful)
                Close();
        }

        /// <summary>
        /// Cancelled whenever CheckFinishUserWork reports unfinished work that the completion
        /// prompt did not resolve.
        /// </summary>
        private void spareForm_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = CheckFinishUserWork();
        }

        #endregion

    }
}
