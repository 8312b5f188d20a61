/*
 * Shows a bindable list of ship-managed file records and runs menu and context-menu commands
 * against the selected record. Commands are bound on Loaded and removed on Unloaded, and the edit
 * controls are shown only if IsEditMode was true at load time. Open and download go straight to
 * FileManager, and delete asks for confirmation first. Add and edit only raise AddNewFile or
 * EditExistedFile; the list itself changes only through AddNewFileToList, SaveExistedFile and
 * DeleteFileFromList. FileList and SelectedFile are shared dependency-property state, and FileList
 * must be set before anything adds or removes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Resources.Services;
using System.Windows.Input;

using Shared;
using DBServices;
using DBServices.EDM;
using DBServices.Files;
using PMSModule.Properties;
using UIMessager.Services;


namespace PMSModule.Forms.Panels.AttachedFiles
{
  /// <summary>
  /// Interaction logic for FileInfoManagedByShipListPanel.xaml
  /// </summary>
  public partial class FileInfoManagedByShipListPanel : UserControl
  {
    /// <summary>
    /// Only SetControlsVisability reads this, on load; its metadata has no change callback, so
    /// changing it later does not show or hide the edit controls again.
    /// </summary>
    public bool IsEditMode
    {
      get { return (bool)this.GetValue(IsEditModeProperty); }
      set { this.SetValue(IsEditModeProperty, value); }
    }

    /// <summary>
    /// Starts as null, so it has to be supplied, for example through binding, before
    /// AddNewFileToList or DeleteFileFromList run.
    /// </summary>
    public ObservableCollection<PMS_FileInfoManagedByShip> FileList
    {
      get { return (ObservableCollection<PMS_FileInfoManagedByShip>)GetValue(FileListProperty); }
      set { SetValue(FileListProperty, value); }
    }

    /// <summary>
    /// Every command acts on this; open, download, edit and delete are enabled only while it is
    /// non-null.
    /// </summary>
    public PMS_FileInfoManagedByShip SelectedFile
    {
      get { return (PMS_FileInfoManagedByShip)GetValue(SelectedFileProperty); }
      set { SetValue(SelectedFileProperty, value); }
    }

    public static DependencyProperty IsEditModeProperty;

    public static DependencyProperty FileListProperty;

    public static DependencyProperty SelectedFileProperty;


    public FileInfoManagedByShipListPanel()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Registers the three properties once for the type, before any instance reads them; the
    /// defaults are false for IsEditMode and null for the other two.
    /// </summary>
    static FileInfoManagedByShipListPanel()
    {
      FrameworkPropertyMetadata FPM = new FrameworkPropertyMetadata(false);
      IsEditModeProperty = DependencyProperty.Register("IsEditMode", typeof(bool), typeof(FileInfoManagedByShipListPanel), FPM);


      FPM = new FrameworkPropertyMetadata(null);
      SelectedFileProperty = DependencyProperty.Register("SelectedFile", typeof(PMS_FileInfoManagedByShip), typeof(FileInfoManagedByShipListPanel), FPM);

      
      FPM = new FrameworkPropertyMetadata(null, null);
      FileListProperty = DependencyProperty.Register("FileList", typeof(ObservableCollection<PMS_FileInfoManagedByShip>), typeof(FileInfoManagedByShipListPanel), FPM);
    }

    #region Methods


    /// <summary>
    /// Open, download, edit and delete share cmdEdit_CanExecute, so all four need a selected file,
    /// while add has no CanExecute handler and does not depend on the selection. Each binding goes
    /// into both Menu and ContextMenu, so the same handlers serve either one.
    /// </summary>
    private void InitializeCommands()
    {
      CommandBinding cbOpenFile = new CommandBinding(MenuCommands.OpenFile);
      cbOpenFile.Executed += new ExecutedRoutedEventHandler(cmdOpenFile_Executed);
      cbOpenFile.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
      Menu.CommandBindings.Add(cbOpenFile);
      ContextMenu.CommandBindings.Add(cbOpenFile);

      CommandBinding cbDownloadFile = new CommandBinding(MenuCommands.DownloadFile);
      cbDownloadFile.Executed += new ExecutedRoutedEventHandler(cmdDownloadFile_Executed);
      cbDownloadFile.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
      Menu.CommandBindings.Add(cbDownloadFile);
      ContextMenu.CommandBindings.Add(cbDownloadFile);

      CommandBinding cbAdd = new CommandBinding(MenuCommands.Add);
      cbAdd.Executed += new ExecutedRoutedEventHandler(cmdAdd_Executed);
      Menu.CommandBindings.Add(cbAdd);
      ContextMenu.CommandBindings.Add(cbAdd);

      CommandBinding cbEdit = new CommandBinding(MenuCommands.Edit);
      cbEdit.Executed += new ExecutedRoutedEventHandler(cmdEdit_Executed);
      cbEdit.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
      Menu.CommandBindings.Add(cbEdit);
      ContextMenu.CommandBindings.Add(cbEdit);

      CommandBinding cbDel = new CommandBinding(MenuCommands.Delete);
      cbDel.Executed += new ExecutedRoutedEventHandler(cmdDel_Executed);
      cbDel.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
      Menu.CommandBindings.Add(cbDel);
      ContextMenu.CommandBindings.Add(cbDel);
    }

    private void ClearCommands()
    {
      Menu.CommandBindings.Clear();
      ContextMenu.CommandBindings.Clear();
    }


    /// <summary>
    /// All five edit controls get the same value, and when IsEditMode is false they are collapsed
    /// rather than hidden, so they take no layout space.
    /// </summary>
    private void SetControlsVisability()
    {
      Button btnAdd = BtnM_Add;
      Button btnEdit = BtnM_Edit;
      MenuItem menuitemEdit = BtnMC_Edit;

      BtnM_Delete.Visibility = BtnMC_Delete.Visibility = menuitemEdit.Visibility = btnEdit.Visibility = btnAdd.Visibility = IsEditMode ? Visibility.Visible : Visibility.Collapsed;
    }


    #endregion


    #region Handlers of Events


    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      InitializeCommands();

      SetControlsVisability();
    }

    /// <summary>
    /// Loaded can fire again when the control is shown again, and without this clearing each load
    /// would add another set of bindings.
    /// </summary>
    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      ClearCommands();
    }

    public delegate void GetReadyToAdding();
    public delegate void GetReadyToEditing(PMS_FileInfoManagedByShip file);

    /// <summary>
    /// The panel raises these events and leaves the adding and editing to the subscriber; if
    /// nothing is subscribed, the commands do nothing.
    /// </summary>
    public event GetReadyToAdding AddNewFile;
    public event GetReadyToEditing EditExistedFile;

    private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      if (AddNewFile != null)
        AddNewFile();
    }

    private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      if (EditExistedFile != null)
        EditExistedFile(SelectedFile);
    }

    /// <summary>
    /// Only a No answer stops here; any other result goes on to remove the selected file.
    /// </summary>
    private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      if (UIMessager.Services.Message.MsgConfirm.Show(ResourcesMsg.mConfirmDelFileFromList) == MessageBoxResult.No)
        return;
      DeleteFileFromList();
    }

    private void cmdDownloadFile_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      FileManager.DownloadFile(SelectedFile);
    }

    private void cmdOpenFile_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      FileManager.OpenFile(SelectedFile);
    }

    private void GridFiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      FileManager.OpenFile(SelectedFile);
    }


    #endregion


    /// <summary>
    /// The new entry is selected at once, which turns on the selection-based commands for it.
    /// </summary>
    public void AddNewFileToList(PMS_FileInfoManagedByShip file)
    {
      FileList.Add(file);
      SelectedFile = file;
    }

    /// <summary>
    /// The selected list entry is passed to CopyFrom as the target, so FileList keeps the same
    /// instance and no add or remove takes place in the collection.
    /// </summary>
    public void SaveExistedFile(IChangingEntityFileInfo file)
    {
      ((PMS_IFileInfo<pms_FileInfoManagedByShip, pms_FileManagedByShip>)SelectedFile).CopyFrom((PMS_IFileInfo)file);
    }

    /// <summary>
    /// Removes only the selected entry; ObservableCollection.Remove leaves the list unchanged if
    /// that entry is not in it.
    /// </summary>
    public void DeleteFileFromList()
    {
      FileList.Remove(SelectedFile);
    }

    private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = SelectedFile != null;
    }




  }
}
