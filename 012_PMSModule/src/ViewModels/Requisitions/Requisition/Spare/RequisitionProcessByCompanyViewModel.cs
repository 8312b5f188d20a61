/*
 * Edits an existing requisition from the company side: adding is not supported, and editing loads
 * the requisition with its items and wraps its files in a checked collection that tracks pending
 * additions and deletions. Save gathers the requisition-level and item-level file changes and
 * passes them, together with the requisition, to a single RequisitionService.Save call.
 * IsRequisitionRequiredSaving combines validation with change detection. After a successful save,
 * SaveAndReloadRequisition rebuilds the item list and file manager.
 */
#region using

using DBServices.PMS.Requisition;
using PMSModule.Properties;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Spare;
using PMSModule.ViewModels.Services.Requisitions;
using System;
using System.Collections.Generic;
using System.Linq;
using UI;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using ViewModelBaseSolutions.FlieVM;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;

#endregion

namespace PMSModule.ViewModels.Requisitions.Requisition.Spare
{
    /// <summary>
    ///透過Company對端點。
    /// </summary>
    internal class RequisitionProcessByCompanyViewModel : RequisitionModifyBaseViewModel
    {
        #region Constructors and Destructors

        public RequisitionProcessByCompanyViewModel(UI_Requisition requisition, Action<UI_Requisition> onCommitChanges) :
            base(requisition, onCommitChanges)
        {
            Initialize();
        }

        #endregion

        #region Methods

        protected override UI_Requisition GetTModelForAdding()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Besides returning the requisition, this sets RequisitionFiles, which Save,
        /// WasEdittingTModelChanged and Initialize all read.
        /// </summary>
        protected override UI_Requisition GetTModelForEditing()
        {
            var requisition = new RequisitionService().
                GetByIdWithItemsForEditByCompany(_sourceRequisition.Id);

            RequisitionFiles = new UI_CheckedItemCollection<UI_FileItem<PMS_RequisitionFileInfo>>(
                requisition.Files, null);

            return requisition;
        }

        protected override bool Add(UI_Requisition obj)
        {
            throw new NotSupportedException();
        }

        protected override bool Save(UI_Requisition obj, out bool changesHaveBeenMade)
        {
            // Requisition-level file changes are read from the checked states set in the file
            // manager.
            var toBeInsertedFiles = RequisitionFiles.GetItemsByState(UI_CheckedState.CheckForAdding);
            var toBeDeletedFiles = RequisitionFiles.GetItemsByState(UI_CheckedState.CheckForDeleting);

            // Item-level deletions are flattened into one list, because the service does not need
            // to know which item they came from.
            var toBeDeletedItemFiles = ModifyTModel.Items
                       .Where(i => i.FileCheckedItemCollection != null)
                       .SelectMany(i => i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForDeleting))
                        .ToList();

            // Item-level additions stay grouped by item as item/file-list pairs, and only items
            // with at least one file pending addition are included.
            var toBeInsertedItemFiles = ModifyTModel.Items.Where(i => i.FileCheckedItemCollection != null &&
                       i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding).Count > 0)
                        .Select(i => new KeyValuePair<UI_SpareOrderItem, List<UI_FileItem<PMS_SpareOrderItemFileInfo>>>
                (i, i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding))).ToList();

            return new RequisitionService().Save(obj, null, null, toBeInsertedFiles,
               toBeDeletedFiles, toBeInsertedItemFiles, toBeDeletedItemFiles, out changesHaveBeenMade);
        }

        private void Initialize()
        {
            // The item list is bound to ModifyTModel in Modification mode, so edits in the list go
            // to the model that Save writes.
            RequisitionItemListVM = new RequisitionItemListViewModel(ModifyTModel, RequisitionItemListViewModel.Mode.Modification);
            InitializeRequistionItemList();

            // The file manager works on the same RequisitionFiles collection whose checked states
            // Save later reads; the upload size limit comes from module settings.
            FileListManagedVM = new ManageCheckedTFileItemCollectionViewModel<PMS_RequisitionFileInfo>(RequisitionFiles, true, true, true, ModuleSettings.MaxLengthFileToUploadForRequisition);
        }

        private void InitializeRequistionItemList(UI_SpareOrderItem selectItem = null)
        {
            if (RequisitionItemListVM != null && ModifyTModel.Items != null) {
                foreach (var item in ModifyTModel.Items)
                    new SpareOrderItemService().LoadShipStoreItemForOrderItem(item);
                // The ship store data for each item is loaded before the list is built, so the
                // list shows it.
                RequisitionItemListVM.ItemList_Initialize(ModifyTModel.Items, selectItem, true);
            }
        }

        /// <summary>
        /// Returns three states: null when validation fails, true when anything changed, and false
        /// when nothing changed. The focus flag is set before Validate runs.
        /// </summary>
        public override bool? IsRequisitionRequiredSaving()
        {
            IsFocusedToFinishEnter = true;
            if (!Validate())
                return null;
            return WasEdittingTModelChanged();
        }

        protected override bool WasEdittingTModelChanged()
        {
            // A change anywhere counts: the base comparison, any item property, any requisition
            // file that is checked for adding or deleting or edited, or any such file under an
            // item.
            if (base.WasEdittingTModelChanged() ||
                ModifyTModel.Items.Any(f => f.WasPropertiesValuesChanged) ||
                RequisitionFiles.Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged) ||
                ModifyTModel.Items.Where(i => i.FileCheckedItemCollection != null)
                                  .SelectMany(i => i.FileCheckedItemCollection)
                                  .Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged))
                return true;

            return false;
        }

        public override bool SaveAndReloadRequisition()
        {
            // On failure the current editing state is left as is.
            if (SaveModifyTModel() == false)
                return false;
            // The saved model becomes the new source, so the later reload is based on the saved
            // requisition.
            _sourceRequisition = ModifyTModel;
            Initialize_ActionEdit();
            // Runs after Initialize_ActionEdit so that the item list and file manager are rebuilt
            // from ModifyTModel and RequisitionFiles as they stand after it.
            Initialize();
            return true;
        }
        #endregion
    }
}
