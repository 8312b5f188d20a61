/*
 * Searches the file library by a filter and lets the caller take the chosen file through the
 * SelectFile event. On Loaded it binds the Select and Search commands, sets a new filter condition
 * with owner type None as the filter panel's data context, and fills the owner-type combo. On
 * Unloaded it clears the bindings again. A search validates the filter panel, passes the current
 * condition to the embedded file list, and on success keeps a copy of that condition. It tells the
 * user when nothing matched. The Search command, Return in a text box, a change of owner type, or
 * the toggle with a name entered all start a search.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BaseLib;
using BaseLib.Services;
using Resources.Services;
using Resources.Validators;
using DBServices;
using DBServices.PMS;
using System.Runtime.CompilerServices;
using UIMessager.Properties;


namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Логика взаимодействия для FileSearchPanel.xaml
    /// </summary>
    public partial class FileSearchPanel
    {

        public event OnBtnSelectClick SelectFile;
        public delegate void OnBtnSelectClick(PMS_FileLibInfo file);

        public static DependencyProperty IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(FileSearchPanel), new FrameworkPropertyMetadata(false));
        public bool IsMaximazedMode { get { return (bool)GetValue(IsMaximazedModeProperty); } set { SetValue(IsMaximazedModeProperty, value); } }


        #region Свойство Action - тип действия над элементом SparePartList

        public static DependencyProperty ActionProperty = DependencyProperty.Register("Action", typeof(ActionMode), typeof(FileSearchPanel), new FrameworkPropertyMetadata(ActionMode.None));

        public ActionMode Action { get { return (ActionMode)GetValue(ActionProperty); } set { SetValue(ActionProperty, value); } }

        #endregion

        #region IsSelectingMode - расширенный режим (виден каталог, в кнопках элемента появляется добавить/выбрать)

        public static DependencyProperty IsSelectingModeProperty = DependencyProperty.Register("IsSelectingMode", typeof(bool), typeof(FileSearchPanel), new FrameworkPropertyMetadata(false));

        public bool IsSelectingMode { get { return (bool)GetValue(IsSelectingModeProperty); } set { SetValue(IsSelectingModeProperty, value); } }

        #endregion

        #region IsConstructorMode

        public static DependencyProperty IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(FileSearchPanel), new FrameworkPropertyMetadata(false));

        public bool IsConstructorMode { get { return (bool)GetValue(IsConstructorModeProperty); } set { SetValue(IsConstructorModeProperty, value); } }
        #endregion

        /// <summary>
        /// The condition is the filter panel's DataContext, so the XAML bindings edit this object
        /// directly. It is null until Loaded runs.
        /// </summary>
        FileFilterCondition CurrentFilterCondition
        {
            get { return (FileFilterCondition)FiltersPanel.DataContext; }
            set { FiltersPanel.DataContext = value; }
        }
        /// <summary>
        /// Copy of the condition used by the last successful search, so later edits to the current
        /// condition do not change it.
        /// </summary>
        FileFilterCondition ActualFilterCondition { get; set; }
        
        /// <summary>
        /// Read from the file list on every access, so it always reflects the live selection.
        /// </summary>
        PMS_FileLibInfo FileSelected {
            get {
                return fileListPanel.SelectedFile;
            }
        }

        #region Constructor

        /// <summary>
        /// Инициализация
        /// </summary>
        public FileSearchPanel()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        /// <summary>
        /// The inner blocks only scope a separate bind variable for each command.
        /// </summary>
        private void InitializeCommands()
        {
            {
                CommandBinding bind = new CommandBinding(MenuCommands.Select);
                bind.Executed += new ExecutedRoutedEventHandler(cmdSelect_Executed);
                bind.CanExecute += cmdSelect_CanExecute;
                CommandBindings.Add(bind);
            }

            {
                CommandBinding bind = new CommandBinding(global::Resources.Services.MenuCommands.Search);
                bind.Executed += new ExecutedRoutedEventHandler(cmdSearch_Executed);
                bind.CanExecute += cmdSearch_CanExecute;
                CommandBindings.Add(bind);
            }
        }
        /// <summary>
        /// Removes every binding in CommandBindings, not just the two added above, so each Loaded
        /// must add them again.
        /// </summary>
        private void ClearCommands()
        {
            CommandBindings.Clear();
        }
        /// <summary>
        /// Runs on each load, so every reload rebinds the commands and replaces the filter with a
        /// fresh one, dropping what the user had entered.
        /// </summary>
        private void fileSearchPan_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();

            CurrentFilterCondition = new FileFilterCondition()
            {
                OwnerType = DBServices.PMS.FileOwnerTypeVariant.None
            };

            cmb_OwnerTypeList.ItemsSource = FileOwner.GetValues();
        }
        private void fileSearchPan_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        #endregion

        #region Methods

        public bool LoadByFilterCondition(FileFilterCondition filter)
        {
            return fileListPanel.LoadFilesByFilterCondition(filter);
        }

        #endregion

        #region Events

        private void cmdSearch_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Search();
        }

        private void Search()
        {
            // Any validation error on the filter inputs stops the search before the file list is
            // queried.
            if (ValidateHelper.HasErrors(FiltersPanel))
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return;
            }

            // If loading fails, ActualFilterCondition keeps the condition of the previous
            // successful search.
            if (LoadByFilterCondition(CurrentFilterCondition)) {
                ActualFilterCondition = new FileFilterCondition(CurrentFilterCondition);
                // The no-results message appears only after a successful load that returned zero
                // files.
                if (fileListPanel.FilesCount == 0) UIMessager.Services.Message.InfoMessage.Show(global::Resources.Properties.Resources.mNoResultSearch, sizeMode: UIMessager.Helpers.MessageBoxSizeMode.S1);
            }
        }
        private void cmdSelect_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (FileSelected != null && SelectFile != null) SelectFile(FileSelected);
        }

        private void cmdSelect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Selecting needs selecting mode and a selected file. In the Ship module the file must
            // also not be in NormalOnlyEdit state. For example, in the Ship module a
            // NormalOnlyEdit file disables Select, while in any other module its state is not
            // checked.
            e.CanExecute = IsSelectingMode
                           && FileSelected != null
                           && (AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship
                               || FileSelected.State != DBServices.UsualEntity.EntityState.NormalOnlyEdit);
        }

        private void cmdSearch_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) Search();
        }
        #endregion

        private void cmb_OwnerTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty when the first item is selected and nothing was selected
            // before, so only a change from an earlier owner type starts a search.
            if (e.RemovedItems.Count != 0 )Search();
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // With an empty or missing name the toggle does not search.
            if (CurrentFilterCondition != null && !string.IsNullOrEmpty(CurrentFilterCondition.Name)) Search();
        }
    }
}
