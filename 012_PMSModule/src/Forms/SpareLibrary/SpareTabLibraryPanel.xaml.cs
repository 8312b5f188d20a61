using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Resources.Services;
using BaseLib;
using BaseLib.Services;
using DBServices.PMS;
using UIMessager.Services;

namespace PMSModule.Forms.SpareLibrary
{
    public partial class SpareTabLibraryPanel
    {
        #region Зависимые свойства

        #region IsMaximazedModeProperty

        /// <summary>
        /// When true, the panel is shown in maximized mode.
        /// </summary>
        public static  DependencyProperty IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(SpareTabLibraryPanel), new FrameworkPropertyMetadata(false));
        public         bool                   IsMaximazedMode
        { get { return (bool)GetValue(IsMaximazedModeProperty); } set { SetValue(IsMaximazedModeProperty, value); } }

        #endregion

        #region IsConstructorModeProperty

        public static DependencyProperty IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(SpareTabLibraryPanel), new FrameworkPropertyMetadata(false));
        public bool IsConstructorMode
        { get { return (bool)GetValue(IsConstructorModeProperty); } set { SetValue(IsConstructorModeProperty, value); } }

        #endregion

        #region IsSelectingModeProperty - Свойство определяет режим выделения
        public static DependencyProperty IsSelectingModeProperty = DependencyProperty.Register("IsSelectingMode", typeof(bool), typeof(SpareTabLibraryPanel), new FrameworkPropertyMetadata(false));
        public bool IsSelectingMode // Свойство определяет режим выделения
        { get { return (bool)GetValue(IsSelectingModeProperty); } set { SetValue(IsSelectingModeProperty, value); } }
        #endregion

        #region ActiveTabProperty - Определение активной вкладки
        /// <summary>
        /// Every change of ActiveTab reloads the newly chosen tab. The default is None, so nothing
        /// loads until a tab is set.
        /// </summary>
        public static DependencyProperty ActiveTabProperty = DependencyProperty.Register("ActiveTab", typeof(SpareLibTabsType), typeof(SpareTabLibraryPanel), new FrameworkPropertyMetadata(SpareLibTabsType.None, new PropertyChangedCallback(ActiveTabProperty_OnChanged)));
        public SpareLibTabsType ActiveTab // Определение активной вкладки
        { get { return (SpareLibTabsType)GetValue(ActiveTabProperty); } set { SetValue(ActiveTabProperty, value); } }
        #endregion

        #region SelectSpare - Событие нажатия кнопки выборки
        public delegate void OnBtnSelectClick(PMS_SpareLib spare); // Событие нажатия кнопки выборки
        public event OnBtnSelectClick SelectSpare; // Событие нажатия кнопки выборки
        /// <summary>
        /// This is the spare the Select command would hand out. It is null when ActiveTab is None.
        /// The Templates and ShipCatalogs tabs read from their nested spares view, not from the tab
        /// panel itself.
        /// </summary>
        private PMS_SpareLib SelectSpareOnActiveTab
        {
            get
            {
                switch (ActiveTab)
                {
                    case SpareLibTabsType.MaterialCatalogs: return SpareCataloguesPanel.SelectSpareOnCatalogTab;
                    case SpareLibTabsType.Templates:        return SpareTemplatesPanel.SparesViewingInSelectedObject.SelectSpareOnPanel;
                    case SpareLibTabsType.ShipCatalogs:     return SpareVesCatPanel.SparesViewingInSelectedObject.SelectSpareOnPanel;
                    case SpareLibTabsType.NotAttached:      return SpareNotAttachedPanel.SpareListPanel.SelectedSpare;
                    default: return null;
                }
            }
        }
        #endregion

        #endregion

        #region Конструкторы

        public SpareTabLibraryPanel()
        {
            InitializeComponent();

            // ManagingTabs reads AppManager.CommonInfo, so it is skipped inside the designer.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                ManagingTabs();
            }
        }
        #endregion

        #region Методы

        #region InitializeCommands - Инициализация комманд
        private void InitializeCommands()
        {
            CommandBindings.Add(new CommandBinding(MenuCommands.Select, cmdSelect_Executed, cmdSelect_CanExecute));
        }
        #endregion

        #region ClearCommands - Очистка комманд
        private void ClearCommands()
        {
            CommandBindings.Clear();
        }

        #endregion

        #region ManagingTabs
        private void ManagingTabs()
        {
            // The purchasing module never shows the templates tab.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Terminal) tab_Templates.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region SpareTabLibPanel_Loaded
        /// <summary>
        /// Bindings are added on every Loaded and cleared on every Unloaded. This keeps a reloaded
        /// panel from holding duplicate Select bindings.
        /// </summary>
        private void SpareTabLibPanel_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
        }
        #endregion

        #region SpareTabLibPanel_Unloaded
        private void SpareTabLibPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clear removes all of this control's command bindings, not just Select.
            ClearCommands();
        }
        #endregion

        #region Load - Загрузка данных в активную панель
        /// <summary>
        /// Returns the active tab panel's own result. Returns false for None.
        /// </summary>
        public bool Load()
        {
            switch (ActiveTab)
            {
                case SpareLibTabsType.MaterialCatalogs: return SpareCataloguesPanel.Load();
                case SpareLibTabsType.Templates:        return SpareTemplatesPanel.Load();
                case SpareLibTabsType.ShipCatalogs:     return SpareVesCatPanel.Load();
                case SpareLibTabsType.NotAttached:      return SpareNotAttachedPanel.Load();
                default:                                return false;
            }
        }

        /// <summary>
        /// Only the not-attached tab is refreshed. Other tabs keep their data until reloaded.
        /// </summary>
        public void ReLoadIfNeed()
        {
            if (ActiveTab == SpareLibTabsType.NotAttached) SpareNotAttachedPanel.Load();
        }
        #endregion

        #region cmdSelect_Executed - Обработчиак команды выборки
        private void cmdSelect_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // With no subscriber, the command does nothing and the flag below stays false.
            if (SelectSpare != null)
            {
                SelectSpare(SelectSpareOnActiveTab);
                SelectionWasExecutedFromThisPanel = true;
            }
        }
        #endregion

        #region ActiveTabProperty_OnChanged
        private static void ActiveTabProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        { ((SpareTabLibraryPanel)obj).Load(); }
        #endregion

        #region cmdSelect_CanExecute - Обработчик проверки доступа к команде выборки
        private void cmdSelect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Selection needs selecting mode and a picked spare. In the purchasing module, a spare
            // whose state is Remove cannot be picked.
            e.CanExecute = IsSelectingMode && SelectSpareOnActiveTab != null
                           && (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Terminal ? SelectSpareOnActiveTab.State != DBServices.UsualEntity.EntityState.NormalOnlyUse : true); // Эта проверка при загрузке спар из РМ в ЗЗЧ
        }
        #endregion

        /// <summary>
        /// Set only after SelectSpare was raised. Nothing in this panel resets it to false.
        /// </summary>
        public bool SelectionWasExecutedFromThisPanel; // По переменной будет определяться, стоит ли закрывать Окно
        #endregion
    }
}
