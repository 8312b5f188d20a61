/*
 * Lets the user pick a template from a list and hands it to an OnSelect callback supplied by the
 * caller. Given a parent template node, it lists sub-templates of that tree's main template and
 * checks on each selection change whether the chosen one may be its sub-template. Without a parent
 * node, it lists all templates and allows any choice. The form closes only after the callback
 * returns true. It keeps the last selected template id and the expanded groups in user settings
 * from one opening to the next.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Shared;
using DBServices;
using DBServices.Files;
using BaseLib.Tree;
using Resources.Services;

using DBServices.PMS;

namespace PMSModule.Forms.Templates
{
  /// <summary>
  /// Interaction logic for TemplateChoiceForm.xaml
  /// </summary>
  public partial class TemplateChoiceForm : Window
  {
    public static DependencyProperty IsPossibleToBeSelectedProperty;


    public bool IsPossibleToBeSelected
    {
      get { return (bool)GetValue(IsPossibleToBeSelectedProperty); }
      set { SetValue(IsPossibleToBeSelectedProperty, value); }
    }

    /// <summary> 
    /// метод который запустит страница при нажатии на кнопку << выбрать >> в случае полного ее выполнени (true)
    /// если метод выполнится с ошибкой (false) то выход с страницы не произойдет
    /// </summary>
    public event OnSelect ActionsWithSelectTemplate;
    /// <summary>
    /// This becomes true only when the callback accepted the selection, so a caller can tell a
    /// completed choice from a plain close.
    /// </summary>
    public bool WasSuccessfullyDoneActionsWithSelectTemplate { get; private set; }


    /// <summary>
    /// Нода для которой мы выбираем шаблон 
    /// </summary>
    private PMS_TemplateNode ParentNodeOfSubTempl { get; set; }

    /// <summary>
    /// Needs ParentNodeOfSubTempl to be set, so it is used only in the sub-template mode.
    /// </summary>
    private PMS_Template CurrentTemplate
    {
      get { return ((PMS_TemplateTree)ParentNodeOfSubTempl.Tree).MainTemplate; }
    }

    private PMS_Template SelectedTemplate
    {
      get { return TmpListPanel.TemplateSelected; }
    }

    public TemplateChoiceForm(PMS_TemplateNode parentNodeOfSubTempl, OnSelect actionsWithSelectTemplate)
    {
      ParentNodeOfSubTempl = parentNodeOfSubTempl;

      ActionsWithSelectTemplate += actionsWithSelectTemplate;

      InitializeComponent();

      TmpListPanel.TemplateSelectedChange += TmpListPanel_TemplateSelectedChange;
    }

    /// <summary>
    /// запуск шаблони дерева для список шаблонов в форме выбор шаблона БЕЗ ветви шаблона где собираетия ссылка шаблона
    /// ( выбор шаблонов при создании списка шаблонов )
    /// </summary>
    /// <param name="actionsWithSelectTemplate">метод для выбора шаблона</param>
    public TemplateChoiceForm(OnSelect actionsWithSelectTemplate)
    {
      // This constructor attaches no selection-change handler, so IsPossibleToBeSelected stays
      // true as set below.
      ActionsWithSelectTemplate += actionsWithSelectTemplate;

      InitializeComponent();

      IsPossibleToBeSelected = true;
    }

    /// <summary>
    /// Restores the template id saved by TemplChoiceForm_Closing; if no id was saved, nothing is
    /// preselected.
    /// </summary>
    private void SelectLastSelectedNode()
    {
      if (ModuleSettings.UserSettings.TemplateChoiceForm_SelectedTemplateId != null)
        TmpListPanel.Select(ModuleSettings.UserSettings.TemplateChoiceForm_SelectedTemplateId.Value);

    }

    #region metods

    #region Initialize



    static TemplateChoiceForm()
    {
      FrameworkPropertyMetadata FPM = new FrameworkPropertyMetadata(false);
      IsPossibleToBeSelectedProperty = DependencyProperty.Register("IsPossibleToBeSelected", typeof(bool), typeof(TemplateChoiceForm), FPM);
    }


    #endregion Initialize

    #endregion metods

    #region Events Handlers


    /// <summary>
    /// Picks the list loader by mode, and a false result from either loader closes the window.
    /// </summary>
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      if (ParentNodeOfSubTempl != null)
      {
        if (!TmpListPanel.LoadSubTmpList(CurrentTemplate))
          Close();
      }
      else if (!TmpListPanel.LoadTmpList())
        Close();

      SelectLastSelectedNode();
    }


    private void TmpListPanel_TemplateSelectedChange()
    {
      if (ParentNodeOfSubTempl != null)
        IsPossibleToBeSelected = SelectedTemplate.TemplateTree.CheckPossibilityToBeSubTemplOf(CurrentTemplate);
      else
        IsPossibleToBeSelected = true;
    }

    private void BtnSelect_Click(object sender, RoutedEventArgs e)
    {
      if (SelectedTemplate == null && !IsPossibleToBeSelected)
        return;

      // With several handlers, only the last one's return value counts: true records success and
      // closes the form, and false keeps it open for another choice.
      if (ActionsWithSelectTemplate(SelectedTemplate))
      {
        WasSuccessfullyDoneActionsWithSelectTemplate = true;
        Close();
      }
    }


    private void BtnClose_Click(object sender, RoutedEventArgs e)
    {
      Close();
    }


    #endregion Events Handlers

    public delegate bool OnSelect(PMS_Template SelectedTemplate);

    /// <summary>
    /// The id is saved only when a template is selected, so closing with nothing selected keeps the
    /// id saved earlier.
    /// </summary>
    private void TemplChoiceForm_Closing(object sender, CancelEventArgs e)
    {
      if (TmpListPanel.TemplateSelected != null)
      {
        ModuleSettings.UserSettings.TemplateChoiceForm_SelectedTemplateId = TmpListPanel.TemplateSelected.Id;
        ModuleSettings.UserSettings.CommonAppSettingsSave();
      }
      
      TmpListPanel.SaveExpandedNodesForGroupsToSettings();
    }

  }
}
