/*
 * Lists the spares linked to an owner object beside a file list, following the same load rules as
 * the jobs panel. Spares load only when SpareOwner is set and IsLoadingMode is true. Changing the
 * owner clears the list and remembers the prior selection for reselection by Id. A material
 * catalogue section owner is loaded by section; any other owner goes through the general spare
 * loader with the negation of CanEditing.
 */
using BaseLib;
using DBServices;
using DBServices.PMS;
using Resources.Services;
using Resources.Validators;
using System.Linq;
using System.Windows;


namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Interaction logic for FilesAndSparesPanel.xaml
    /// </summary>
    public partial class FilesAndSparesPanel
    {
        public static DependencyProperty IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(FilesAndSparesPanel), new FrameworkPropertyMetadata(false));
        public bool IsMaximazedMode { get { return (bool)GetValue(IsMaximazedModeProperty); } set { SetValue(IsMaximazedModeProperty, value); } }

        #region SpareOwner - владелец объекта, связанного с запчастями

        /// <summary>
        /// Typed as IChangingEntityBase so both catalogue sections and other entities can own
        /// spares.
        /// </summary>
        public static DependencyProperty SpareOwnerProperty = DependencyProperty.Register("SpareOwner", typeof(IChangingEntityBase), typeof(FilesAndSparesPanel), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(SpareOwnerProperty_OnChanged)));

        public IChangingEntityBase SpareOwner { get { return (IChangingEntityBase)GetValue(SpareOwnerProperty); } set { SetValue(SpareOwnerProperty, value); } }

        #endregion

        #region IsLoadingMode - нужно-ли обновлять список запчастей при присвоении нового владельца

        public static DependencyProperty IsLoadingModeProperty = DependencyProperty.Register("IsLoadingMode", typeof(bool), typeof(FilesAndSparesPanel), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(IsLoadingModeProperty_OnChanged)));

        public bool IsLoadingMode { get { return (bool)GetValue(IsLoadingModeProperty); } set { SetValue(IsLoadingModeProperty, value); } }

        #endregion

        #region CanEditing - можно-ли редактировать список запчастей

        public static DependencyProperty CanEditingProperty = DependencyProperty.Register("CanEditing", typeof(bool), typeof(FilesAndSparesPanel), new FrameworkPropertyMetadata(false));

        public bool CanEditing { get { return (bool)GetValue(CanEditingProperty); } set { SetValue(CanEditingProperty, value); } }

        #endregion

        #region Свойство CanContainNonConfirmFiles - разрешить ли в списке файлы, которые еще не подтвержплены

        /// <summary>
        /// Write-only; forwards to the file list's NotifyOnlyAboutFileNeedConfirmForIncludeInLib
        /// flag.
        /// </summary>
        public bool CanContainNonConfirmFiles
        {
            set { fileListPanel.NotifyOnlyAboutFileNeedConfirmForIncludeInLib = value; }
        } 

        #endregion

        #region SpareList

        /// <summary>
        /// Backed by the list box's ItemsSource; null means nothing is loaded for the current
        /// owner.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<PMS_SpareLib> SpareList
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<PMS_SpareLib>)lst_Spares.ItemsSource; }
            set { lst_Spares.ItemsSource = value; }
        }

        #endregion

        #region SelectedSpare

        public PMS_SpareLib SelectedSpare
        {
            get
            {
                return (PMS_SpareLib)lst_Spares.SelectedItem;
            }
            set
            {
                // Matches by Id so a spare from the previous list selects its equal entry in the
                // new one, or clears the selection if none matches.
                lst_Spares.SelectedItem =
                    (value != null)
                    ? SpareList.Where(i => i.Id == value.Id).FirstOrDefault()
                    : null;

                if (SelectedSpare != null) lst_Spares.ScrollIntoView(SelectedSpare);
            }
        }

        /// <summary>
        /// Kept across owner changes and never reset here, so it serves as the default selection
        /// for each later load.
        /// </summary>
        PMS_SpareLib LastSelectedSpare { get; set; }
        #endregion

        #region Constructor 

        public FilesAndSparesPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        #region SpareOwnerProperty_OnChanged

        private static void SpareOwnerProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Only a change from a non-null owner records the selection. A null new owner leaves
            // the list cleared without loading.
            if (e.OldValue != null) ((FilesAndSparesPanel)obj).LastSelectedSpare = ((FilesAndSparesPanel)obj).SelectedSpare;
            ((FilesAndSparesPanel)obj).SpareList = null;
            ((FilesAndSparesPanel)obj).DecideToLoad();
        }
        #endregion

        #region IsLoadingModeProperty_OnChanged

        private static void IsLoadingModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Loads only while the list is empty. Switching the flag off does not clear a loaded
            // list.
            if (((FilesAndSparesPanel)obj).SpareList == null) ((FilesAndSparesPanel)obj).DecideToLoad();
        }
        #endregion




        #endregion

        #region Methods

        #region LoadSpares

        bool LoadSpares(PMS_SpareLib SelectSpare = null)
        {
            // An explicitly passed spare overrides the remembered one.
            if (SelectSpare == null && LastSelectedSpare != null) SelectSpare = LastSelectedSpare;

            // Filled by reference by the manager and assigned to the list only on success, so a
            // failed load leaves SpareList null.
            System.Collections.ObjectModel.ObservableCollection<PMS_SpareLib> spares = null;

            bool Status = false;
            // Catalogue sections use their own loader, which takes no editing flag; every other
            // owner uses the general loader.
            if (SpareOwner is PMS_MaterialCatalogueSection)
                Status = RefSpareManager.LoadSparesByMCatalogueSection(ref spares, SpareOwner as PMS_MaterialCatalogueSection);
            else Status = RefSpareManager.LoadSpareLibs(ref spares, SpareOwner, !CanEditing);

            // On failure neither the list nor the selection changes, and the method returns false.
            if (Status)
            {
                SpareList = spares;
                SelectedSpare = SelectSpare;
                return true;
            }
            return false;
        }

        #endregion

        #region DecideToLoad

        void DecideToLoad()
        {
            // Both conditions are required, so setting only one of owner or loading mode never
            // queries spares.
            if (SpareOwner != null && IsLoadingMode) LoadSpares();
        }
        #endregion

        #endregion

    }
}
