/*
 * Shows the partition directory in a grid and an edit panel that switches between view, add and
 * edit modes. Load fetches every partition through PMS_Partition.GetAll, replaces the grid's items
 * and reselects a partition by Id. Any change of SelectPartition fires a callback that puts the
 * selected object into the edit panel in View mode, or None when nothing is selected. Add works on
 * a new object and Edit on a separate instance built from the selected Id; after a successful add
 * or save, Load reselects that partition. Command bindings are attached on Loaded and cleared on
 * Unloaded, and both menus are hidden for users without directory-management rights.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.ComponentModel;
using UIMessager.Services.Message;
using BaseLib.Services;
using DBServices.PMS;
using UIMessager.Services.UserMsgManager;
using PMSModule.Properties;
using ResourcesMsg = PMSModule.Properties.ResourcesMsg;
using resourcesValidator = Resources.Validators.ValidateHelper;
using Resources.Services;
using static Shared.Module;

namespace PMSModule.Forms.Fleet.Directories
{
    /// <summary>
    /// Interaction logic for PartitionPanel.xaml
    /// </summary>
    public partial class PartitionPanel
    {
        #region Свойства
        /// <summary>
        /// The grid's ItemsSource is the only store for the list, so the getter returns whatever
        /// Load last assigned. Select relies on Load having assigned it first.
        /// </summary>
        ObservableCollection<PMS_Partition> PartitionList
        {
            get { return (ObservableCollection<PMS_Partition>)GridOfPartitions.ItemsSource; }
            set { GridOfPartitions.ItemsSource = value; }
        }


        /// <summary>
        /// Bindings inside EditPanel edit whatever object sits here. In View mode it is the very
        /// instance held in SelectPartition; in Add and Edit modes it is a separate object.
        /// </summary>
        PMS_Partition EditingPartition
        {
            get { return (PMS_Partition)EditPanel.DataContext; }
            set { EditPanel.DataContext = value; }
        }

        /// <summary>
        ///  Выбранный Раздел
        /// </summary>
        public PMS_Partition SelectPartition
        {
            // Backed by a dependency property, so setting a different value runs
            // SelectPartitionProperty_OnChanged and refreshes the edit panel.
            get { return (PMS_Partition)GetValue(SelectPartitionProperty); }
            set { SetValue(SelectPartitionProperty, value); }
        }

        #endregion
        #region Методы
        /// <summary>
        /// Загрузить данные в панель 
        /// </summary>
        /// <param name="selectPartition">Раздел, который требуется выбрать</param>
        public bool Load(PMS_Partition selectPartition = null)
        {
            // With no argument the current selection is kept. It is captured here, before
            // PartitionList is replaced, so it can then be matched by Id in the new list.
            if (selectPartition == null && SelectPartition != null) selectPartition = SelectPartition;
            try
            {
                // A null result from GetAll is treated as an empty list rather than leaving the
                // grid without a source.
                var list = PMS_Partition.GetAll();
                PartitionList = list != null ?
                    new ObservableCollection<PMS_Partition>(list) :
                    new ObservableCollection<PMS_Partition>();

                // If GetAll throws, the old list stays in the grid and the method returns false.
                Select(selectPartition);

                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new PMSModule.UserMsg().Show(MsgError.BaseType.Load, exc);
            }
            return false;
        }
        /// <summary>
        /// Выбор Раздела в GridOfPartitions
        /// </summary>
        /// <param name=" partition">Раздел, который требуется выбрать</param>
        void Select(PMS_Partition partition)
        {
            // Matching is by Id because the reloaded list holds new objects. If the Id is gone,
            // the selection becomes null; for example, after a delete, Load() looks up the removed
            // Id, finds nothing, and the panel drops to ActionMode.None.
            SelectPartition = partition != null ?
                PartitionList.Where(p => p.Id == partition.Id).FirstOrDefault() : null;
            if (SelectPartition != null) GridOfPartitions.ScrollIntoView(SelectPartition);
        }

        /// <summary>
        /// Показать выбранный Раздел
        /// </summary>
        void ShowSelectPartition()
        {
            EditingPartition = SelectPartition;
            // Mode None means no partition is shown; View means the selected one is shown in the
            // edit panel.
            Action = SelectPartition == null ? ActionMode.None : ActionMode.View;
        }

        /// <summary>
        /// Подготовка к добавлению
        /// </summary>
        void GetReadyForAdding()
        {
            // A new empty object is bound, so the add form starts blank.
            EditingPartition = new PMS_Partition();
            Action = ActionMode.Add;
            txtName.Focus();
        }

        /// <summary>
        /// Подготовка к редактированию
        /// </summary>
        bool GetReadyForEditing()
        {
            try
            {
                // A separate object built from the Id is edited, so the grid row is untouched
                // until saving; the caller must ensure SelectPartition is not null, as
                // cmdEdit_Executed does.
                EditingPartition = new PMS_Partition(SelectPartition.Id);
                Action = ActionMode.Edit;
                txtName.Focus();
                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new PMSModule.UserMsg().Show(MsgError.BaseType.Load, exc);
            }
            return false;
        }

        /// <summary>
        /// Исполнительный метод для добавления Раздела
        /// </summary>
        bool Add()
        {
            // Validation runs over the bound controls in EditPanel before anything is written. Add
            // passes true as the second argument here, while Save passes false.
            if (resourcesValidator.HasErrors(EditPanel, true))
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            try
            {
                // On a duplicate number the focus moves to the number field, and nothing is added.
                if (EditingPartition.IsExistPartitionWithSameNumber())
                {
                    MsgError.Show(string.Format(ResourcesMsg.mErNotUniquePartitionNum, EditingPartition.Number));
                    txtNum.Focus();
                    return false;
                }
                EditingPartition.AddComplex();
                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new PMSModule.UserMsg().Show(MsgError.BaseType.Add, exc);
            }
            return false;
        }

        /// <summary>
        /// Исполнительный метод для сохранения Раздела
        /// </summary>
        /// <param name="WasSaved">Истина, если Раздел был действительно сохранён</param>
        bool Save(out bool WasSaved)
        {
            WasSaved = false;
            if (resourcesValidator.HasErrors(EditPanel, false))
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            try
            {
                // The uniqueness check runs only when the number has changed, otherwise the record
                // would clash with itself. For example, if the selection has number 5 and the edit
                // keeps 5, CompareTo gives 0 and the check is skipped.
                if (SelectPartition.Number.CompareTo(EditingPartition.Number) != 0 &&
                    EditingPartition.IsExistPartitionWithSameNumber())
                {
                    MsgError.Show(string.Format(ResourcesMsg.mErNotUniquePartitionNum, EditingPartition.Number));
                    txtNum.Focus();
                    return false;
                }
                txtNum.Focus();
                // The method returns true even when WasSaved is false, and SavingExecute ignores
                // WasSaved and reloads either way.
                WasSaved = EditingPartition.Save();
                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new PMSModule.UserMsg().Show(MsgError.BaseType.Save, exc);
            }
            return false;
        }

        /// <summary>
        /// Исполнительный метод для удаления Раздела
        /// </summary>
        bool Delete()
        {
            try
            {
                // Deletion is refused if the partition still holds objects or was ever exported.
                // The confirmation is asked last, so the user is not asked about a deletion that
                // would be refused.
                if (SelectPartition.IsExistObjectsInPartition())
                {
                    MsgInformation.Show(ResourcesMsg.mNotDelPartitionBecauseHasObjects);
                    return false;
                }

                if (SelectPartition.WasEverExported())
                {
                    MsgInformation.Show(ResourcesMsg.mNotDelPartitionBecauseWasExported);
                    return false;
                }

                // Only an explicit No aborts the deletion.
                if (MsgConfirm.Show(ResourcesMsg.mConfirmDelPartition) == MessageBoxResult.No) return false;
                SelectPartition.Delete();
                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
            }
            catch (Exception exc)
            {
                new PMSModule.UserMsg().Show(MsgError.BaseType.Delete, exc);
            }
            return false;
        }
        #endregion
        #region Вспомогательные поля и методы
        /// <summary>
        /// Статус панели
        /// </summary>
        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        public PartitionPanel()
        {
            InitializeComponent();
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // The access check runs only outside the designer. Without the right, both the
                // main menu and the context menu are collapsed.
                if (!UserAccess.Can_ManageInformationBooks) Menu.Visibility = ContextMenu.Visibility = Visibility.Collapsed;
            }
        }
        #endregion
        #region Команды для горячих клавиш
        /// <summary>
        /// Инициализация команд для горячих клавиш
        /// </summary>
        void InitializeCommands()
        {
            // The same binding object is added to both menus so the shortcuts work from either
            // one.
            var cb = new CommandBinding(MenuCommands.Add);
            cb.Executed += new ExecutedRoutedEventHandler(cmdAdd_Executed);
            Menu.CommandBindings.Add(cb);
            ContextMenu.CommandBindings.Add(cb);

            cb = new CommandBinding(MenuCommands.Edit);
            cb.Executed += new ExecutedRoutedEventHandler(cmdEdit_Executed);
            // Edit and Delete share this CanExecute handler, so both are enabled only while a
            // partition is selected.
            cb.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
            Menu.CommandBindings.Add(cb);
            ContextMenu.CommandBindings.Add(cb);

            cb = new CommandBinding(MenuCommands.Delete);
            cb.Executed += new ExecutedRoutedEventHandler(cmdDel_Executed);
            cb.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
            Menu.CommandBindings.Add(cb);
            ContextMenu.CommandBindings.Add(cb);
        }

        /// <summary>
        /// Очистка команд для горячих клавиш
        /// </summary>
        void ClearCommands()
        {
            // Clearing on Unloaded and re-adding on Loaded keeps the bindings from being added
            // twice when the panel is shown again.
            Menu.CommandBindings.Clear();
            ContextMenu.CommandBindings.Clear();
        }


        #endregion
        #region Обработчики событий

        private void PartitionPan_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
        }

        private void PartitionPan_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            GetReadyForAdding();
        }

        void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectPartition == null) return;
            GetReadyForEditing();
        }

        void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectPartition == null) return;
            // Calling Load without an argument makes the deleted partition's Id the one to
            // reselect. It is not found, so the selection clears.
            if (Delete()) Load();
        }

        private bool AddingExecute()
        {
            if (Add())
            {
                // The list is reloaded and the partition just added is reselected by its Id. This
                // sets SelectPartition and so returns the panel to View mode.
                Load(EditingPartition);
                return true;
            }
            return false;
        }

        private bool SavingExecute()
        {
            bool WasSaved;
            if (Save(out WasSaved))
            {
                // The reload replaces the grid rows with fresh objects, so the saved changes
                // become visible.
                Load(EditingPartition);
                return true;
            }
            return false;
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            SavingExecute();
        }

        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            AddingExecute();
        }

        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            // This is "apply and continue": after a successful add, the reload first switches the
            // panel to View, and then a new blank add form is opened.
            if (AddingExecute())
                GetReadyForAdding();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Cancel rebinds the selected partition. Because add and edit work on separate
            // objects, their unsaved input is dropped.
            ShowSelectPartition();
        }

        private void BtnShowChangeInfo_Click(object sender, RoutedEventArgs e)
        {
            if (SelectPartition == null) return;
            // The popup opens only if loading the change history reports success.
            if (PMSModuleManager.LoadChangeInfo(SelectPartition, true))
                popupForViewChangeInfo.IsOpen = true;
        }

        void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectPartition != null;
        }
        #endregion
        #region DependencyProperty
        /// <summary>
        /// Статус панели
        /// </summary>
        public static DependencyProperty ActionProperty =
                           DependencyProperty.Register("Action",
                           typeof(ActionMode),
                           typeof(PartitionPanel),
                           new FrameworkPropertyMetadata(ActionMode.None));

        /// <summary>
        /// Выбранный Раздел
        /// </summary>
        public static DependencyProperty SelectPartitionProperty =
           DependencyProperty.Register(
                  "SelectPartition",
                  typeof(PMS_Partition),
                  typeof(PartitionPanel),
                  new FrameworkPropertyMetadata(null, new PropertyChangedCallback(SelectPartitionProperty_OnChanged))
           );

        /// <summary>
        /// Any change of the selection resets the panel to View or None, replacing an add or edit
        /// in progress.
        /// </summary>
        private static void SelectPartitionProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((PartitionPanel)obj).ShowSelectPartition();
        }
        #endregion
    }
}
