/*
 * A WPF user control that shows a grid of spare library records loaded from one of three sources:
 * a material catalogue section, the swarm, or a filter search. Each loader stores itself in
 * ReloadCurrentSpareList, so the add, edit, delete and catalogue commands refresh the grid from
 * whichever source filled it last. On reload the loaders try to reselect the previous spare by Id.
 * Commands are bound to the top, side and context menus on Loaded and removed on Unloaded. Button
 * and column visibility depend on CanEditing, the running module and the source of the list, and
 * are recomputed when CanEditing or CatalogueSection changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using BaseLib;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using PMSModule.Forms.FileLibrary;
using PMSModule.Services;
using Resources.Services;
using Shared;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;


namespace PMSModule.Forms.SpareLibrary
{
    public partial class SpareLibListPanel
    {
        #region ===== DependencyProperty ==================================================
        /// <summary>
        /// Registered in the static constructor with default false; its change callback reruns
        /// SetBtnVisible, so toggling it after load updates the buttons at once.
        /// </summary>
        public static DependencyProperty CanEditingProperty;
        public bool CanEditing
        {
            get { return (bool) GetValue(CanEditingProperty); }
            set { SetValue(CanEditingProperty, value); }
        }

        /// <summary>
        /// Plain CLR property set to true by the constructor; SetBtnVisible and cmdDel_CanExecute
        /// read it, but changing it does not itself rerun SetBtnVisible.
        /// </summary>
        public bool CanDel { get; set; }
        /// <summary>
        /// Read only in UserControl_Loaded: Top collapses the side menu, Side collapses the top
        /// menu, and any other value leaves both menus as they are.
        /// </summary>
        public MenuLocationType MenuType { get; set; }
        /// <summary>
        /// Default false; passed to the swarm loader and the filter search, but the catalogue
        /// section loader does not use it.
        /// </summary>
        public static DependencyProperty LoadSparesWithOnlyConfirmedStateProperty;
        /// <summary>
        /// // Заргрузка запчастей только с подтверждённым состоянием 
        /// </summary>
        public bool LoadSparesWithOnlyConfirmedState
        {
            get { return (bool)GetValue(LoadSparesWithOnlyConfirmedStateProperty); }
            set { SetValue(LoadSparesWithOnlyConfirmedStateProperty, value); }
        }
        /// <summary>
        /// Assigning a different value fires CatalogueSectionProperty_OnChanged, which reloads the
        /// grid from the new section; a non-null value makes the list count as owned by a catalogue
        /// section.
        /// </summary>
        public static DependencyProperty CatalogueSectionProperty;
        public PMS_MaterialCatalogueSection CatalogueSection
        {
            get { return (PMS_MaterialCatalogueSection)GetValue(CatalogueSectionProperty); }
            set { SetValue(CatalogueSectionProperty, value); }
        }

        /// <summary>
        /// Read by every command handler; Select sets it to the matching instance from the freshly
        /// loaded list, or to null when no Id matches.
        /// </summary>
        public static DependencyProperty SelectedSpareProperty;
        public PMS_SpareLib SelectedSpare
        {
            get { return (PMS_SpareLib)GetValue(SelectedSpareProperty); }
            set { SetValue(SelectedSpareProperty, value); }
        }
        #endregion

        /// <summary>
        /// Matches the signature of the three loaders; passing null tells the loader to fall back
        /// to the currently selected spare.
        /// </summary>
        private delegate bool CurrentLoadingMethod(PMS_SpareLib selectSpare = null);
        /// <summary>
        /// Each loader assigns itself here on entry, even when its load then fails; the field stays
        /// null until one of the loaders has run.
        /// </summary>
        private CurrentLoadingMethod ReloadCurrentSpareList;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public SpareLibListPanel()
        {
            InitializeComponent();
            CanDel = true;
        }
        /// <summary>
        /// Registers the four dependency properties; only CatalogueSection and CanEditing get
        /// change callbacks, which drive reloading and button visibility.
        /// </summary>
        static SpareLibListPanel()
        {
            var metadataCatalogueSection = new FrameworkPropertyMetadata(null, CatalogueSectionProperty_OnChanged);
            CatalogueSectionProperty = DependencyProperty.Register("CatalogueSection",
                typeof(PMS_MaterialCatalogueSection), typeof(SpareLibListPanel), metadataCatalogueSection);
            var metadataLoadSparesWithOnlyConfirmedState = new FrameworkPropertyMetadata(false);
            LoadSparesWithOnlyConfirmedStateProperty = DependencyProperty.Register("LoadSparesWithOnlyConfirmedState",
                typeof(bool), typeof(SpareLibListPanel), metadataLoadSparesWithOnlyConfirmedState);
            var metadataCanEditing = new FrameworkPropertyMetadata(false, CanEditingProperty_OnChanged);
            CanEditingProperty = DependencyProperty.Register("CanEditing",
                typeof(bool), typeof(SpareLibListPanel), metadataCanEditing);
            var metadataSelectedSpare = new FrameworkPropertyMetadata(null);
            SelectedSpareProperty = DependencyProperty.Register("SelectedSpare",
                typeof(PMS_SpareLib), typeof(SpareLibListPanel), metadataSelectedSpare);
        }


        /// <summary>
        /// Bindings are created here on every Loaded and cleared in spareListPanel_Unloaded, so a
        /// load/unload pair does not stack duplicate bindings on the menus.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
            switch (MenuType)
            {
                case MenuLocationType.Top:
                    SpareListSideMenu.Visibility = Visibility.Collapsed;
                    break;
                case MenuLocationType.Side:
                    SpareListMenu.Visibility = Visibility.Collapsed;
                    break;
            }
            // SetBtnVisible reads AppManager.CommonInfo, which is skipped in the designer.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                SetBtnVisible();
            }
        }

        /// <summary>
        /// Buttons with the BtnMS_, BtnMT_ and BtnMC_ prefixes share one visibility per action. For
        /// example, in the Ship module with CanEditing true and a filter-search list, the
        /// confirmation and catalogue columns show, Edit shows, and Add, SetToCatalog,
        /// UnSetFromCatalog and Delete are collapsed.
        /// </summary>
        private void SetBtnVisible()
        {
            // The confirmation column appears only in the Ship or None module, while editing, and
            // only for lists that come from neither a catalogue section nor the swarm.
            col_NeedConfirmForIncludeInLib.Visibility = (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship
                                                         || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.None)
                                                        && CanEditing && !IsSpareListOwnedByCatalogueSection && !IsSpareListOwnedBySwarm 
                ? Visibility.Visible : Visibility.Collapsed;
            // Lists from a catalogue section or the swarm hide the catalogue column.
            column_Catalog.Visibility = IsSpareListOwnedByCatalogueSection || IsSpareListOwnedBySwarm
                ? Visibility.Collapsed : Visibility.Visible;

            // Add is shown only for catalogue section lists, because cmdAdd_Executed creates the
            // spare inside CatalogueSection.
            BtnMS_Add.Visibility = BtnMT_Add.Visibility 
                = (CanEditing && AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship && IsSpareListOwnedByCatalogueSection)
                ? Visibility.Visible : Visibility.Collapsed;
            BtnMS_SetToCatalog.Visibility = BtnMT_SetToCatalog.Visibility = BtnMC_SetToCatalog.Visibility
                = (CanEditing && AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship)
                ? Visibility.Visible : Visibility.Collapsed;
            BtnMS_UnSetFromCatalog.Visibility = BtnMT_UnSetFromCatalog.Visibility = BtnMC_UnSetFromCatalog.Visibility
                = (CanEditing && !IsSpareListOwnedBySwarm && AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship)
                ? Visibility.Visible : Visibility.Collapsed;
            BtnMS_Edit.Visibility = BtnMT_Edit.Visibility = BtnMC_Edit.Visibility
                = (CanEditing) ? Visibility.Visible : Visibility.Collapsed;
            BtnMS_Delete.Visibility = BtnMT_Delete.Visibility = BtnMC_Delete.Visibility
                = (CanEditing && CanDel && AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship)
                ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// One CommandBinding per command is added to all three menus, so the same Executed and
        /// CanExecute handlers serve whichever menu raises the command.
        /// </summary>
        private void InitializeCommands()
        {
            //Добавить чз
            var commandAdd = new CommandBinding(MenuCommands.Add);
            commandAdd.Executed += cmdAdd_Executed;
            commandAdd.CanExecute += cmdAdd_CanExecute;
            SpareListMenu.CommandBindings.Add(commandAdd);
            SpareListSideMenu.CommandBindings.Add(commandAdd);
            SpareListContextMenu.CommandBindings.Add(commandAdd);
            //Редактировать
            var commandEdit = new CommandBinding(MenuCommands.Edit);
            commandEdit.Executed += cmdEdit_Executed;
            commandEdit.CanExecute += cmdEdit_CanExecute;
            SpareListMenu.CommandBindings.Add(commandEdit);
            SpareListSideMenu.CommandBindings.Add(commandEdit);
            SpareListContextMenu.CommandBindings.Add(commandEdit);
            //Удалить
            var commandDel = new CommandBinding(MenuCommands.Delete);
            commandDel.Executed += cmdDel_Executed;
            commandDel.CanExecute += cmdDel_CanExecute;
            SpareListMenu.CommandBindings.Add(commandDel);
            SpareListSideMenu.CommandBindings.Add(commandDel);
            SpareListContextMenu.CommandBindings.Add(commandDel);
            //Включить в материальный каталог
            var commandSetToCatalog = new CommandBinding(PMSMenuCommands.SetToSpareCatalog);
            commandSetToCatalog.Executed += cmdSetToCatalog_Executed;
            commandSetToCatalog.CanExecute += cmdSetToCatalog_CanExecute;
            SpareListMenu.CommandBindings.Add(commandSetToCatalog);
            SpareListSideMenu.CommandBindings.Add(commandSetToCatalog);
            SpareListContextMenu.CommandBindings.Add(commandSetToCatalog);
            //Исключить из материального каталога
            var commandUnSetFromCatalog = new CommandBinding(PMSMenuCommands.UnSetFromSpareCatalog);
            commandUnSetFromCatalog.Executed += cmdUnSetFromCatalog_Executed;
            commandUnSetFromCatalog.CanExecute += cmdUnSetFromCatalog_CanExecute;
            SpareListMenu.CommandBindings.Add(commandUnSetFromCatalog);
            SpareListSideMenu.CommandBindings.Add(commandUnSetFromCatalog);
            SpareListContextMenu.CommandBindings.Add(commandUnSetFromCatalog);
            //Файлы
            var commandFiles = new CommandBinding(MenuCommands.Files);
            commandFiles.Executed += cmdFiles_Executed;
            commandFiles.CanExecute += cmdFiles_CanExecute;
            SpareListMenu.CommandBindings.Add(commandFiles);
            SpareListSideMenu.CommandBindings.Add(commandFiles);
            SpareListContextMenu.CommandBindings.Add(commandFiles);
        }

        /// <summary>
        /// Clears every binding on the three menus, not only those added by InitializeCommands.
        /// </summary>
        private void ClearCommands()
        {
            SpareListMenu.CommandBindings.Clear();
            SpareListSideMenu.CommandBindings.Clear();
            SpareListContextMenu.CommandBindings.Clear();
        }

        #region Таблица Запчастей
        private bool IsSpareListOwnedByCatalogueSection => CatalogueSection != null;
        /// <summary>
        /// Becomes true after a successful swarm load; nothing in this class sets it back to false.
        /// </summary>
        private bool IsSpareListOwnedBySwarm { get; set; }
        /// <summary> Список спареод </summary>
        private ObservableCollection<PMS_SpareLib> SpareList
        {
            // The grid's ItemsSource is the storage for the list, so the cast requires ItemsSource
            // to be an ObservableCollection or null.
            get => (ObservableCollection<PMS_SpareLib>) SparesGrid.ItemsSource;
            set => SparesGrid.ItemsSource = value;
        }
        public int SparesCount => SpareList?.Count ?? 0;
        private PMS_SpareLib LastSelectedSpare { get; set; }

        /// <summary>
        /// CatalogueSectionProperty_OnChanged nulls the list before reloading, so a failed section
        /// load leaves this false.
        /// </summary>
        public bool WasLoadedSuccessful => SpareList != null;

        private PMS_SpareFilterCondition CurrentFilterCondition { get; set; }

        /// <summary>
        /// False when no UserAccess object is present.
        /// </summary>
        private bool HasAccessOnModify => Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsShipCatalogue_create;

        /// <summary> Загрузка списка запчастей по разделу каталога </summary>
        private bool LoadSparesByCatalogueSection(PMS_SpareLib SelectSpare = null)
        {
            // With no section it returns false before ReloadCurrentSpareList is reassigned, so the
            // previous reload target stays in place.
            if (CatalogueSection == null) return false;
            ReloadCurrentSpareList = LoadSparesByCatalogueSection;

            // Priority is the explicit argument, then LastSelectedSpare, then the current
            // selection. For example, switching sections while spare X is selected saves X, and X
            // is reselected only if the new section holds a spare with the same Id.
            // LastSelectedSpare is not cleared here, so it keeps precedence on later argument-less
            // reloads.
            if (SelectSpare == null && LastSelectedSpare != null) 
                SelectSpare = LastSelectedSpare;
            else if (SelectSpare == null && SelectedSpare != null) 
                SelectSpare = SelectedSpare;

            ObservableCollection<PMS_SpareLib> spareList = null;
            // On failure SpareList is not assigned, so after a section change the grid stays
            // empty.
            if (RefSpareManager.LoadSparesByMCatalogueSection(ref spareList, CatalogueSection))
            {
                SpareList = spareList;
                Select(SelectSpare);
                return true;
            }
            else
                return false;
        }
        /// <summary> Загрузка списка запчастей выбранного роя </summary>
        public bool LoadSparesOfSwarm(PMS_SpareLib SelectSpare = null)
        {
            // Unlike the section loader, this has no precondition and does not consult
            // LastSelectedSpare.
            ReloadCurrentSpareList = LoadSparesOfSwarm;

            if (SelectSpare == null && SelectedSpare != null) 
                SelectSpare = SelectedSpare;

            ObservableCollection<PMS_SpareLib> spareList = null;
            if (RefSpareManager.LoadSparesOfSwarm(ref spareList, LoadSparesWithOnlyConfirmedState))
            {
                IsSpareListOwnedBySwarm = true;
                SpareList = spareList;
                Select(SelectSpare);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Stores the filter so later reloads through ReloadCurrentSpareList repeat the same
        /// search.
        /// </summary>
        public bool LoadSparesByFilterCondition(PMS_SpareFilterCondition filter)
        {
            CurrentFilterCondition = filter;
            return LoadSparesByCurrentFilterCondition();
        }
        private bool LoadSparesByCurrentFilterCondition(PMS_SpareLib SelectSpare = null)
        {
            ReloadCurrentSpareList = LoadSparesByCurrentFilterCondition;

            if (SelectSpare == null && SelectedSpare != null) 
                SelectSpare = SelectedSpare;

            // UserMsgException shows its own message and any other exception shows a generic error
            // dialog; both return false and leave the previous list in the grid.
            try
            {
                SpareList = PMS_SpareLib.GetResultOfSearch(CurrentFilterCondition, AppManager.CommonInfo.Module, LoadSparesWithOnlyConfirmedState);
                Select(SelectSpare);
                return true;
            }
            catch (UserMsgException ee)
            {
                ee.Show();
            }
            catch (Exception ee)
            {
                new UserMsg().Show(MsgError.BaseType.Error, ee, true);
            }
            return false;
        }

        /// <summary>
        /// Matches by Id because a reload yields new objects, so the old instance would not be
        /// found in the new list by reference; callers assign SpareList before calling this.
        /// </summary>
        private void Select(PMS_SpareLib selectSpareLib)
        {
            SelectedSpare = selectSpareLib != null ? SpareList.Where(i => i.Id == selectSpareLib.Id).FirstOrDefault() : null;
            if (SelectedSpare != null) SparesGrid.ScrollIntoView(SelectedSpare);
        }

        #endregion

        #region Contextmenu
        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The form receives the section and the reload delegate; Add is enabled only for
            // section lists, so CatalogueSection is set here.
            var win = new SpareForm(CatalogueSection, ReloadCurrentSpareList.Invoke);
            win.ShowDialog();
        }
        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var win = new SpareForm(SelectedSpare, ReloadCurrentSpareList.Invoke);
            win.ShowDialog();
        }
        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // A successful delete reloads with no argument; the deleted spare's Id is then not
            // found, so the selection ends as null unless LastSelectedSpare points elsewhere.
            if (SelectedSpare == null) return;
            // Spares of the swarm list are attached to nothing, so only the other lists warn about
            // the links on the spare.
            if (RefSpareManager.DeleteSpareFromLib(SelectedSpare, requiresCheckingForLinks: !IsSpareListOwnedBySwarm))
                ReloadCurrentSpareList(null);
        }
        private void cmdSetToCatalog_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedSpare == null) return;
            // The list is reloaded, keeping the same spare selected, only when the dialog reports
            // that the spare was included in a catalogue.
            var win = new ChoiceExpMatCatalogForm(SelectedSpare);
            win.ShowDialog();
            if (win.WasIncludingDone)
                ReloadCurrentSpareList(SelectedSpare);
        }
        private void cmdUnSetFromCatalog_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedSpare == null && !SelectedSpare.IsContainInMaterialCatalogue) return;
            if (RefSpareManager.UnSetFromCatalog(SelectedSpare))
                ReloadCurrentSpareList(SelectedSpare);
        }
        private void cmdFiles_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedSpare == null) return;
            // The last flag is false whenever the list belongs to a catalogue section, even when
            // CanEditing is true.
            var win = new FileListForm(SelectedSpare, CanEditing, CanEditing && !IsSpareListOwnedByCatalogueSection);
            win.ShowDialog();
        }
        #endregion

        #region Обработчики событий (не относящиеся к кнопкам меню)

        /// <summary>
        /// The selection is saved only when a previous section existed, so the first assignment
        /// does not record one; the grid is cleared before loading so a failed load never shows the
        /// old section's spares.
        /// </summary>
        private static void CatalogueSectionProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null)
                ((SpareLibListPanel)obj).LastSelectedSpare = ((SpareLibListPanel)obj).SelectedSpare;
            ((SpareLibListPanel)obj).SpareList = null;
            ((SpareLibListPanel)obj).LoadSparesByCatalogueSection();
            ((SpareLibListPanel)obj).SetBtnVisible();
        }
        private static void CanEditingProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((SpareLibListPanel)(obj)).SetBtnVisible();
        }
        private void cmdAdd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Adding requires a catalogue section list, because new spares are created inside that
            // section.
            e.CanExecute = CanEditing && HasAccessOnModify && IsSpareListOwnedByCatalogueSection;
        }
        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Editing is allowed only for spares in state Normal or NormalOnlyEdit.
            e.CanExecute = CanEditing && HasAccessOnModify && 
                            SelectedSpare != null && (SelectedSpare.State == EntityState.Normal 
                                                      || SelectedSpare.State == EntityState.NormalOnlyEdit);
        }
        private void cmdDel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // CanDel is also read by SetBtnVisible, so it controls both whether the delete button
            // is visible and whether it is enabled.
            e.CanExecute = CanEditing && CanDel && HasAccessOnModify
                            && SelectedSpare != null;
        }
        private void cmdSetToCatalog_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // No HasAccessOnModify check here; only editing mode and a spare that is not Waiting
            // are needed.
            e.CanExecute = CanEditing
                           && SelectedSpare != null && SelectedSpare.State != EntityState.Waiting;
        }
        private void cmdUnSetFromCatalog_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanEditing
                           && SelectedSpare != null
                           && SelectedSpare.IsContainInMaterialCatalogue
                           && SelectedSpare.State != EntityState.Waiting;
        }
        private void cmdFiles_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Files can be opened for any selected spare, even when editing is off; FileListForm
            // receives CanEditing.
            e.CanExecute = SelectedSpare != null;
        }

        /// <summary>
        /// The row's DataContext is the spare; if it is not a PMS_SpareLib the panel gets null, and
        /// the popup opens only when LoadData returns true.
        /// </summary>
        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            var Spare = ((FrameworkElement)sender).DataContext as PMS_SpareLib;
            refSpareDataPanel.CurrentSpare = Spare;
            popupForView.IsOpen = refSpareDataPanel.LoadData();

        }

        /// <summary>
        /// Removes the menu bindings added in UserControl_Loaded, which recreates them if the
        /// control is loaded again.
        /// </summary>
        private void spareListPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        #endregion

    }
}
