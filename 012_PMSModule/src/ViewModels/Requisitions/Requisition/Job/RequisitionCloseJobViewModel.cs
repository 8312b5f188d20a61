/*
 * Shows a ship-side job requisition for closing. It loads a fresh read-only copy of the
 * requisition by Id, fills a job item list and a file list, and closes the requisition after the
 * user confirms. CloseCommand is enabled according to the items' statuses, and the item list view
 * model receives both CloseCommand.RaiseCanExecuteChanged and CloseRequisition as callbacks. The
 * number of closed items is counted at load. When the window closes, that count is compared with
 * the current one, and the caller's reload callback runs if more items were closed or the ship
 * closed the requisition itself.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using DBServices.PMS.Requisition;
using PMSModule.Properties;
using PMSModule.ViewModels.Services.Requisitions;
using ViewModelBaseSolutions.FlieVM;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Job;
using System.Windows;
using PMSModule.UI.Requisition;

namespace PMSModule.ViewModels.Requisitions.Requisition.Job
{
  internal class RequisitionCloseJobViewModel :
    RequisitionBaseViewModel
  {
    #region Properties
    public DelegateCommand CloseCommand { get; private set; }
    public DelegateCommand ClosedWindowCommand { get; private set; }

    /// <summary>
    /// Caller's callback, invoked from OnClosedWindow with the requisition when something was
    /// closed; if it is null, no reload happens.
    /// </summary>
    private Action<UI_Requisition> _ReloadRequisitionListAfterClosingItems;

    private UI_Requisition _Requisition;
    public UI_Requisition Requisition
    {
      get
      {
        return _Requisition;
      }
      set
      {
        _Requisition = value;
      }
    }

    private RequisitionItemListJobViewModel _RequisitionItemListVM;
    public RequisitionItemListJobViewModel RequisitionItemListJobVM
    {
      get
      {
        return _RequisitionItemListVM;
      }
      set
      {
        _RequisitionItemListVM = value;
      }
    }
    /// <summary>
    /// Gives the base class the requisition used for print forms, Ship and the enabled checks; this
    /// is the reloaded copy, not the object passed to the constructor.
    /// </summary>
    protected override UI_Requisition _CurrentRequisition 
    {
      get { return Requisition; }
    }

    public bool ShowInfoFromCompany
    { get; set; }

    public bool IsEnableToCloseRequisitionByCompany { get; set; }

    private bool _IsCloseView;
    /// <summary>
    /// Set to true only after the service reports a successful close, and raises change
    /// notification so the view can react.
    /// </summary>
    public bool IsCloseView
    {
      get
      {
        return _IsCloseView;
      }
      set
      {
        _IsCloseView = value;
        RaisePropertyChanged(() => IsCloseView);
      }
    }

    /// <summary>
    /// Number of job items with Closed status when the requisition was loaded; it stays 0 if
    /// ItemsJob is null.
    /// </summary>
    private int _ClosedItemCount { get; set; }
    public TFileListViewModel<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<PMS_RequisitionFileInfo>> FilesVM { get; set; }
    #endregion Properties

    #region Конструкторы
    public RequisitionCloseJobViewModel(UI_Requisition requisition, Action<UI_Requisition> reloadRequisitionListAfterClosingItems)
      : base()
    {
      // Company information is shown once the requisition has reached PendingByCompany or any later status.
      this.ShowInfoFromCompany = requisition.Status >= UIRequisitionStatus.PendingByCompany;
      this.IsEnableToCloseRequisitionByCompany = false;
      // Commands are created before Requisition_Initialize because the item list view model is
      // handed CloseCommand.RaiseCanExecuteChanged; in the reverse order that command would still
      // be null.
      Command_Initialize();
      _ReloadRequisitionListAfterClosingItems = reloadRequisitionListAfterClosingItems;
      Requisition_Initialize(requisition);
    }
    #endregion Конструкторы

    #region Commands

    private void Command_Initialize()
    {
      ClosedWindowCommand = new DelegateCommand(OnClosedWindow);
      // Closing is allowed only when every job item has a status other than Confirmed or
      // Delivery; a null item list disables it, and an empty one enables it.
      CloseCommand = new DelegateCommand(
          OnClose,
          () =>
          {
            if (this.Requisition == null
              || this.Requisition.ItemsJob == null
              || this.Requisition.ItemsJob.Any(i =>
                !i.Status.HasValue
                || (i.Status == OrderItemStatus.Confirmed
                  || i.Status == OrderItemStatus.Delivery ))
                  )
              return false;

            return true;
          }
        );
    }


    #endregion Commands

    #region Methods
    private void Requisition_Initialize(UI_Requisition requisition)
    {
      var reqService = new RequisitionService();
      // Only the Id of the passed requisition is used here, and the bound Requisition becomes the
      // service's read-only copy; ShowInfoFromCompany was already computed from the passed
      // object's status.
      this.Requisition = reqService.GetByIdWithItemsReadOnlyByShip(requisition.Id);
      RequisitionItemList_Initialize();
      RequisitionFileList_Initialize();
    }
    private void RequisitionItemList_Initialize()
    {
      //Инициализируем список продуктов к заявке
      RequisitionItemListJobVM = new RequisitionItemListJobViewModel(this.Requisition, CloseCommand.RaiseCanExecuteChanged, CloseRequisition);

      if (this.Requisition.ItemsJob != null)
      {
        RequisitionItemListJobVM.ItemList_Initialize(this.Requisition.ItemsJob, null, true);

        _ClosedItemCount = this.Requisition.ItemsJob.Where(i => i.Status == OrderItemStatus.Closed).Count();

      }
      // Re-evaluates CloseCommand now that the requisition and its items are loaded; this also
      // runs when ItemsJob is null, which leaves the command disabled.
      CloseCommand.RaiseCanExecuteChanged();

    }
    private void RequisitionFileList_Initialize()
    {
      FilesVM = new TFileListViewModel<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<PMS_RequisitionFileInfo>>();
      var itemList = new RequisitionService().GetFileList(Requisition);

      FilesVM.FileList_Initialize(itemList);

    }
    private void CloseRequisition()
    {
      var service = new RequisitionService();
      // Status and IsCloseView change only when the service returns true; on false the view model
      // stays as it was.
      if (service.Close(this.Requisition))
      {
        this.Requisition.Status = UIRequisitionStatus.ClosedByShip;
        IsCloseView = true;
      }
    }
    #endregion Methods

    #region Methods - Commands
    private void OnClose()
    {
      // Any answer other than No goes on to close the requisition.
      if (UIMessager.Services.Message.MsgConfirm.Show(ResourcesMsg.mConfirmCloseRequisition) == MessageBoxResult.No)
        return;

      CloseRequisition();
    }
    private void OnClosedWindow()
    {
      if (_ReloadRequisitionListAfterClosingItems != null
        && this.Requisition != null
        && this.Requisition.ItemsJob != null
        )
      {
        var closeItemCount = this.Requisition.ItemsJob.Where(i => i.Status == OrderItemStatus.Closed).Count();

        // Example: 2 items Closed at load and 3 now gives 3 > 2, so the caller reloads. With no
        // newly closed items, a ClosedByShip status still triggers the reload. If ItemsJob is
        // null, the callback is skipped even after a close.
        if (closeItemCount > _ClosedItemCount
          || this.Requisition.Status == UIRequisitionStatus.ClosedByShip)
          _ReloadRequisitionListAfterClosingItems(this.Requisition);
      }
    }
    #endregion Methods - Commands
  }
}
