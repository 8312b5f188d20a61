/*
 * Shared base for requisition editing windows built on ModifyOnWindowTEntityViewModel. It holds
 * two item list view models, the requisition's checked file collection and its file manager, and
 * raises change notification for the lists and files. Its constructors choose the mode: creating a
 * new requisition, editing a given one, or copying one to another ship, which also starts in add
 * mode. In every mode, the caller's commit callback is attached to OnModifyCommandExecute behind a
 * null check. Derived classes implement the validate-and-check step and the save-and-reload step.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using DBServices.PMS.Requisition;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Spare;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Job;
using ViewModelBaseSolutions.ModifyVM;
using UI;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;
using DBServices.UsualEntity;
using PMSModule.UI.Requisition;

namespace PMSModule.ViewModels.Requisitions.Requisition
{
  internal abstract class RequisitionModifyBaseViewModel :
    ModifyOnWindowTEntityViewModel<UI_Requisition>
  {
    #region Properties

    private RequisitionItemListViewModel _RequisitionItemListVM;
    public RequisitionItemListViewModel RequisitionItemListVM
    {
      get
      {
        return _RequisitionItemListVM;
      }
      set
      {
        _RequisitionItemListVM = value;
        RaisePropertyChanged(() => RequisitionItemListVM);
      }
    }
    
    private RequisitionItemListJobViewModel _RequisitionItemListJobVM;
    public RequisitionItemListJobViewModel RequisitionItemListJobVM
    {
      get
      {
        return _RequisitionItemListJobVM;
      }
      set
      {
        _RequisitionItemListJobVM = value;
        RaisePropertyChanged(() => RequisitionItemListJobVM);
      }
    }

    public ManageCheckedTFileItemCollectionViewModel<PMS_RequisitionFileInfo> FileListManagedVM
    {
      get; set;
    }

    private UI_CheckedItemCollection<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<PMS_RequisitionFileInfo>> _RequisitionFiles;
    public UI_CheckedItemCollection<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<PMS_RequisitionFileInfo>> RequisitionFiles
    {
      get
      {
        return _RequisitionFiles;
      }
      set
      {
        _RequisitionFiles = value;
        RaisePropertyChanged(() => RequisitionFiles);
      }
    }

    /// <summary>
    /// Implementations return null when the data is invalid, true when there are unsaved changes
    /// and false otherwise, as the company job view model does.
    /// </summary>
    public abstract bool? IsRequisitionRequiredSaving();
    public abstract bool SaveAndReloadRequisition();
    #endregion Properties


    protected UI_Requisition _sourceRequisition; //Выбранная заявка
    /// <summary>
    /// Set only by the copy constructor, together with _isCopyWhithComment; the other two
    /// constructors leave them at their defaults.
    /// </summary>
    protected Ship _copyToShip;
    protected bool _isCopyWhithComment;

    #region Конструкторы
    public RequisitionModifyBaseViewModel(Action<UI_Requisition> onCommitChanges)
      : base()
    {
      OnModifyCommandExecute +=
        (req =>
        {
          // A null callback is tolerated: the handler is still attached but does nothing.
          if (onCommitChanges != null) onCommitChanges(req);
        });
      Initialize_ActionAdd();
    }
    public RequisitionModifyBaseViewModel(UI_Requisition requisition, Action<UI_Requisition> onCommitChanges)
      : base()
    {
      // Assigned before Initialize_ActionEdit so that edit-mode loading in derived classes can
      // read its Id.
      _sourceRequisition = requisition;
      OnModifyCommandExecute +=
        (req =>
        {
          if (onCommitChanges != null) onCommitChanges(req);
        });
      Initialize_ActionEdit();
    }
    public RequisitionModifyBaseViewModel(UI_Requisition requisition, Action<UI_Requisition> onCommitChanges, bool isCopyWhithComment, Ship copyToShip)
      : base()
    {
      _sourceRequisition = requisition;
      _copyToShip = copyToShip;
      _isCopyWhithComment = isCopyWhithComment;
      OnModifyCommandExecute +=
        (req =>
        {
          if (onCommitChanges != null) onCommitChanges(req);
        });
      // A copy starts in add mode like a new requisition; it differs only in the source, target
      // ship and comment flag kept for derived classes.
      Initialize_ActionAdd();
    }
    

    #endregion Конструкторы
  }
}
