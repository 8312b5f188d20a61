/*
 * Edits an existing job requisition on the company side. The editable model comes from the service
 * with its files wrapped in a checked collection, and the job item list and file manager are built
 * over that model. Change detection covers the requisition, its job items, the requisition files
 * and the per-item files. Saving sorts files by their checked state and sends everything to
 * SaveJob, and adding a new requisition is not supported. After a successful save, the saved model
 * becomes the source, edit mode is re-initialized and the item and file view models are rebuilt.
 */
using System;
using System.Linq;
using DBServices.PMS.Requisition;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;
using PMSModule.ViewModels.Services.Requisitions;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Job;
using ViewModelBaseSolutions.ModifyVM;
using UI;

namespace PMSModule.ViewModels.Requisitions.Requisition.Job
{
  internal class RequisitionProcessByCompanyJobViewModel :
    RequisitionModifyBaseViewModel
  {
    public RequisitionProcessByCompanyJobViewModel(UI_Requisition requisition, Action<UI_Requisition> onCommitChanges)
      : base(requisition, onCommitChanges)
    {
      Initialize();
    }

    private void Initialize()
    {
      // Built in Modification mode over ModifyTModel, so edits land on the same model that Save
      // later sends.
      RequisitionItemListJobVM = new RequisitionItemListJobViewModel(this.ModifyTModel, RequisitionItemListJobViewModel.Mode.Modification);
      InitializeRequistionItemList();

      // Wraps RequisitionFiles, which GetTModelForEditing fills, so that collection must exist
      // before this runs; the last argument caps the upload size from module settings.
      FileListManagedVM = new ManageCheckedTFileItemCollectionViewModel<DBServices.PMS.Requisition.PMS_RequisitionFileInfo>(RequisitionFiles, true, true, true, ModuleSettings.MaxLengthFileToUploadForRequisition);

    }
    /// <summary>
    /// selectItem is passed through to the item list as the item to select; Initialize passes none.
    /// </summary>
    private void InitializeRequistionItemList(UI_JobOrderItem selectItem = null)
    {
      if (this.RequisitionItemListJobVM != null
        && this.ModifyTModel.ItemsJob != null)
      {
        RequisitionItemListJobVM.ItemList_Initialize(this.ModifyTModel.ItemsJob, selectItem, true);
      }
    }

    #region Реализация ModifyOnWindowTEntityViewModel<UI_Requisition>
    protected override bool WasEdittingTModelChanged()
    {
      //Проверка изменений в заявке
      if (base.WasEdittingTModelChanged())
        return true;

      if (this.ModifyTModel.ItemsJob.Any(f => f.WasPropertiesValuesChanged))
        return true;

      // A file state other than None means the file is marked for adding or deleting, which counts
      // as a change even if none of its properties were edited.
      if (RequisitionFiles.Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged))
        return true;

      if (this.ModifyTModel.ItemsJob.Where(i => i.FileCheckedItemCollection != null).SelectMany(f => f.FileCheckedItemCollection).Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged))
        return true;

      return false;
    }
    
    protected override UI_Requisition GetTModelForAdding()
    {
      throw new NotSupportedException();
    }
    protected override UI_Requisition GetTModelForEditing()
    {
      var requisitionService = new RequisitionService();
      UI_Requisition editingUIModel = requisitionService.GetByIdWithItemsForEditByCompany(_sourceRequisition.Id);
      
      // Replaces RequisitionFiles on each edit load, so the file manager built in Initialize has
      // to be recreated afterwards.
      RequisitionFiles = new UI_CheckedItemCollection<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<PMS_RequisitionFileInfo>>(editingUIModel.Files);
                
      return editingUIModel;
    }

    protected override bool Add(UI_Requisition obj)
    {
      throw new NotSupportedException();
    }

    protected override bool Save(UI_Requisition obj, out bool changesHaveBeenMade)
    {
      var modifiedFiles = RequisitionFiles.GetItemsByState(UI_CheckedState.CheckForAdding);
      var deletedFiles = RequisitionFiles.GetItemsByState(UI_CheckedState.CheckForDeleting);

      // Files marked for deleting are flattened across all job items, and items without a file
      // collection are skipped.
      var deletedJobFiles = ModifyTModel.ItemsJob.Where(i => i.FileCheckedItemCollection != null).SelectMany(i => i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForDeleting)).ToList();

      // Files marked for adding stay grouped by job item; an item appears only if it has at least
      // one such file.
      var checkedModifyFilesByJobItem = ModifyTModel.ItemsJob.Where(i => i.FileCheckedItemCollection != null && i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding).Count > 0).Select(i => new System.Collections.Generic.KeyValuePair<UI_JobOrderItem, System.Collections.Generic.List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<DBServices.PMS.Requisition.PMS_JobOrderItemFileInfo>>>(i, i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding))).ToList();

      var requisitionService = new RequisitionService();
      return requisitionService.SaveJob(obj, null, null, null, modifiedFiles, deletedFiles, checkedModifyFilesByJobItem, deletedJobFiles, out changesHaveBeenMade);
    }
    #endregion Реализация ModifyOnWindowTEntityViewModel<UI_Requisition>

    #region Implementation RequisitionModifyBaseViewModel
    /// <summary>
    /// Returns null when validation fails and otherwise whether anything changed, so callers can
    /// tell invalid data from unchanged data.
    /// </summary>
    public override bool? IsRequisitionRequiredSaving()
    {
      //Проверяем данные на валидность
      this.IsFocusedToFinishEnter = true;
      if (!Validate())
        return null;

      return WasEdittingTModelChanged();
    }
    public override bool SaveAndReloadRequisition()
    {

      if (!SaveModifyTModel())
        return false;

      // GetTModelForEditing reads _sourceRequisition.Id, so the saved model is stored here before
      // edit mode is re-initialized; Initialize then rebuilds the view models over the newly
      // loaded model and files.
      _sourceRequisition = this.ModifyTModel;
      Initialize_ActionEdit();

      Initialize();

      return true;
    }


    #endregion
  }
}
