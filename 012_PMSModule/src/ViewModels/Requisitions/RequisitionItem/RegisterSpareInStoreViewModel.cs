/*
 * Registers the spare from a requisition order item as a store item through an add-only modify
 * window. The constructor keeps the order item, builds the new store item from its spare data,
 * loads store locations into a collection view and creates a spare panel for it. Editing and
 * saving throw NotSupportedException, so only the add path works. The user picks a store section
 * in a dialog, validation requires one, and the item passed by the base class's modify event is
 * stored back on the order item.
 */
using DBServices;
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using PMSModule.Forms.Store.StoreItems;
using PMSModule.UI.Requisition;
using PMSModule.UIEntities;
using PMSModule.ViewModels.Requisitions.Requisition.Spare;
using ReportsHelper;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using static UIMessager.Services.Message.MsgError;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.Services;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem
{
    internal class RegisterSpareInStoreViewModel : ModifyOnWindowTEntityViewModel<UI_StoreItem>
    {
        #region DelegateCommand
        public DelegateCommand OpenStoreSelectionsCommand { get; private set; }
        #endregion

        #region ObservableCollection
        private ICollectionView _LocationList;
        public ICollectionView LocationList
        {
            get { return _LocationList; }
            private set
            {
                _LocationList = value;
                RaisePropertyChanged(() => LocationList);
            }
        }
        #endregion

        #region classes
        public UI_SpareOrderItem SpareOrderItem { get; private set; }
        public SparePanelViewModel SparePanelVM { get; set; }
        #endregion

        #region  constructors
        public RegisterSpareInStoreViewModel(UI_SpareOrderItem spareOrderItem): base()
        {
            SpareOrderItem = spareOrderItem;
            OnModifyCommandExecute += RegisterSpareInStoreViewModel_OnModifyCommandExecute;
            OpenStoreSelectionsCommand = new DelegateCommand(OnOpenStoreSelections);
            Initialize_ActionAdd();
            LocationList_Initialize();
            SparePanelVM = new SparePanelViewModel(SpareOrderItem,default(int?),true,false);
        }

        private void LocationList_Initialize()
        {
            // If the manager returns null, LocationList is left unassigned rather than set to an
            // empty view.
            ObservableCollection<EntityItem<PMS_StoreLocation>> LocationList = DirectoriesManager.GetStoreLocationItems(true, false);
            if (LocationList != null)
            {
                this.LocationList = new ListCollectionView(LocationList);
            }
        }
        #endregion

        #region FUNCTIONS ADDING
        protected override UI_StoreItem GetTModelForAdding()
        {
            // The item is prepared from the order item's spare library entry and its ship spare
            // id, so the new store item starts out describing that spare.
            PMS_StoreItem item = StoreManager.PrepareStoreItemForAddingToStore(SpareOrderItem.SpareLib, SpareOrderItem.IdSpare_Ship, true);
            return new UI_StoreItem(item);
        }
        protected override UI_StoreItem GetTModelForEditing()
        {
            throw new NotSupportedException();
        }
        protected override bool Add(UI_StoreItem obj)
        {
            try
            {
                // Id 0 marks an item not yet stored, so it is added; any other Id is saved
                // instead. A UserMsgException shows its own message, any other exception is shown
                // as a generic error, and both cases return false.
                if (obj.Id == 0) obj.Add(); else obj.Save();
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(BaseType.Error, ex); }
            return false;
        }
        protected override bool Save(UI_StoreItem obj, out bool changesHaveBeenMade)
        {
            throw new NotSupportedException();
        }
        protected override bool IsValid(UI_StoreItem obj, out string errorMsg)
        {
            // A missing section or a section id of 0 fails here with the select-section message,
            // before the base checks run.
            if (!(obj.IdStoreSection.HasValue) || obj.IdStoreSection.Value == 0)
            {
                errorMsg = Properties.ResourcesMsg.mErStoreItemSelectSection;
                return false;
            }
            return base.IsValid(obj, out errorMsg);
        }
        protected override bool WasAddingTModelChanged()
        {
            // A stored item defers to its own change tracking. A new item counts as changed once
            // any field is filled: for example, a Note of "x" alone returns true, while an
            // all-empty item returns false.
            if (ModifyTModel.Id > 0) return ModifyTModel.WasPropertiesValuesChanged;
            return (ModifyTModel.IdStoreSection.HasValue && ModifyTModel.IdStoreSection.Value > 0)
            || (ModifyTModel.IdLocation.HasValue && ModifyTModel.IdLocation.Value > 0)
            || (!String.IsNullOrWhiteSpace(ModifyTModel.Note))
            || ModifyTModel.NumberMinAdditionaly> 0;
        }
        protected override bool ComplateAction()
        {
            return WindowActionsCompletion.Complate(AddModifyTModel, Properties.ResourcesMsg.mWarnRegisterStoreItem);
        }
        #endregion
        private void OnOpenStoreSelections()
        {
            SelectStoreSectionForm frm = new SelectStoreSectionForm();
            // ShowDialog blocks until the form closes; its SelectSection is then assigned as is,
            // and the section path is rebuilt from it.
            frm.ShowDialog();
            ModifyTModel.Section = frm.SelectSection;
            ModifyTModel.DefineSectionFullPath();
        }
        private void RegisterSpareInStoreViewModel_OnModifyCommandExecute(UI_StoreItem newObject)
        {
            // Links the registered store item back to the order item it was created from.
            SpareOrderItem.StoreItem = newObject;
        }
    }
}
