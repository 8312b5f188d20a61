/*
 * Ship-side editor for a requisition's spare order item, working in add mode or edit mode. In add
 * mode the new item goes to an add callback; in edit mode changes are made on a copy of the
 * existing item and copied back on save. Both constructors subscribe the after-save handler,
 * initialise the add or edit model, then call VM_Initialize, which also adds a command for picking
 * the spare from the ship store. Validation requires a chosen spare, and change detection compares
 * the model with an empty item or with the source item.
 */
using BaseLib.Services;
using DBServices;
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using PMSModule.Forms.Store;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using System;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Spare
{
    internal class RequisitionItemModifyByShipViewModel : RequisitionItemModifyBaseViewModel
    {
        #region Declare

        #region Delegates
        public delegate bool AddItem(UI_SpareOrderItem item);
        #endregion Delegates
        #region Fields
        private UI_SpareOrderItem _ItemForEditSource;

        /// <summary>
        /// Заявка, к которой добавляется позиция. 
        /// </summary>
        private UI_Requisition _Requisition;


        #endregion Fields



        #region Properties
        public DelegateCommand OpenStoreForSelectCommand { get; private set; }


        /// <summary>
        /// Both constructors set this to false; while it is false, new items receive the
        /// requisition's Id.
        /// </summary>
        public bool IsItemInPending { get; set; }


        private Action<UI_SpareOrderItem> _AddItem { get; set; }

        private AfterSavingChanges _AfterSavingChanges { get; set; }

        #endregion Properties
        #endregion Declare

        #region Action

        #region Constructors

        /// <summary>
        /// Add mode: Add passes the new item to addItem, and _ItemForEditSource stays null.
        /// </summary>
        public RequisitionItemModifyByShipViewModel(UI_Requisition requisition, Action<UI_SpareOrderItem> addItem, AfterSavingChanges afterSavingChanges)
            : base(requisition.IdShip)
        {
            _Requisition = requisition;

            _AddItem = addItem;


            _AfterSavingChanges = afterSavingChanges;
            this.IsItemInPending = false; ;


            OnModifyCommandExecute += RequisitionItemModifyViewModel_OnModifyCommandExecute;

            this.Initialize_ActionAdd();
            VM_Initialize();
        }
        /// <summary>
        /// Edit mode: _AddItem stays null, so Add would return false here.
        /// </summary>
        public RequisitionItemModifyByShipViewModel(UI_Requisition requisition, UI_SpareOrderItem itemForEdit, AfterSavingChanges afterSavingChanges)
            : base(requisition.IdShip)
        {
            _Requisition = requisition;

            _ItemForEditSource = itemForEdit;


            _AfterSavingChanges = afterSavingChanges;
            this.IsItemInPending = false; 

            OnModifyCommandExecute += RequisitionItemModifyViewModel_OnModifyCommandExecute;

            this.Initialize_ActionEdit();
            VM_Initialize();
        }

        #endregion Constructors

        #region Methods

        protected override void VM_Initialize()
        {
            base.VM_Initialize();
            #region UI command
            OpenStoreForSelectCommand = new DelegateCommand(OnOpenStoreForSelect);            
            #endregion UI command

       
        }

        protected override UI_SpareOrderItem GetTModelForAdding()
        {
            UI_SpareOrderItem res = new UI_SpareOrderItem();

            // A pending item, or one with no requisition, is created without a requisition Id.
            if (IsItemInPending == false && _Requisition != null) 
                res.IdRequisition = _Requisition.Id;

            return res;
        }
        protected override UI_SpareOrderItem GetTModelForEditing()
        {
            // The store item is loaded onto the source item before its fields are copied into the
            // working copy.
            StoreItem_Initialize(_ItemForEditSource);

            UI_SpareOrderItem res = new UI_SpareOrderItem();
            res.CopyFieldForEditing(_ItemForEditSource);

            return res;
        }
        protected override bool Add(UI_SpareOrderItem obj)
        {
            if (_AddItem != null)
            {
                _AddItem(obj);
                return true;
            }
            return false;
        }
        protected override bool Save(UI_SpareOrderItem obj, out bool changesHaveBeenMade)
        {
            // CopyFieldForEditing's result is reported as whether anything changed; saving itself
            // never returns failure.
            changesHaveBeenMade = _ItemForEditSource.CopyFieldForEditing(obj);
            return true;
        }

        protected override bool IsValid(UI_SpareOrderItem obj, out string errorMsg)
        {
            // An item whose Type is None is rejected with the select-spare message before the base
            // checks run.
            if (this.ModifyTModel.Type == ItemType.None)
            {
                errorMsg = Properties.ResourcesMsg.mErOrderItemSelectSpare;
                return false;
            }

            return base.IsValid(obj, out errorMsg);
        }

        protected override bool WasAddingTModelChanged()
        {
            // A new item (Id 0) counts as changed once any field checked by IsSpareItemEmpty has
            // been filled.
            if (ModifyTModel.Id == 0  && !IsSpareItemEmpty())
                return true;

            return false;
        }
        protected override bool WasEdittingTModelChanged()
        {
            return !this.ModifyTModel.CompareInitialDataForEditing(_ItemForEditSource);
        }

        private bool IsSpareItemEmpty()
        {
             // In the ship module the four comment fields are ignored; elsewhere each must also be
             // blank. Example: on a ship, an item with Type None, Number 0 and a blank note is
             // empty even if CommentForShip has text.
             return   ModifyTModel.Type == ItemType.None && 
                        ModifyTModel.Number == 0 && 
                        string.IsNullOrWhiteSpace(ModifyTModel.Note) &&
                      ( BaseLib.AppManager.CommonInfo.Module_IsShip ||
                        (
                            string.IsNullOrWhiteSpace(ModifyTModel.SuperintendentComment) && 
                            string.IsNullOrWhiteSpace(ModifyTModel.ProviderComment) &&
                            string.IsNullOrWhiteSpace(ModifyTModel.PerformerCompanyComment) &&
                            string.IsNullOrWhiteSpace(ModifyTModel.CommentForShip)
                        )
                      );
        }

     

        private bool OnSelectFromStore(PMS_StoreItem selectStoreItem, out bool showMsgAboutSelecting, out bool requiredReloadStore, out bool closeFormAfterSelection)
        {
            requiredReloadStore = false;            
            showMsgAboutSelecting = false;
            closeFormAfterSelection = true;

            // Reselecting the spare already on the item changes nothing. A different one sets the
            // spare with the store item's ship spare id, clears the object and flags a reload. The
            // store form is never asked to show a message or reload, and is always told to close.
            if (ModifyTModel.SpareLib == null || ModifyTModel.SpareLib.Id != selectStoreItem.SpareLib.Id)
            {
                ModifyTModel.SetSpareLib(selectStoreItem.SpareLib,(int) selectStoreItem.IdSpare_Ship);
                ModifyTModel.Object = null;

                _NeedReloadObjectAndStoreItem = true;

                SparePanelVM.OnSpareOrderItemChanged();
            }

            return true;            
        }


        private void OnOpenStoreForSelect()
        {
            StoreForm newStoreForm = new StoreForm(true, null, true, false, OnSelectFromStore, false);
            newStoreForm.ShowDialog();

            // No object is passed here. After a changed store selection the object is set from
            // null; with no change the call does nothing.
            ReloadObjectAndStoreItem(null);

            
            IsFocusedToNumber = true;
        }

 

        void RequisitionItemModifyViewModel_OnModifyCommandExecute(UI_SpareOrderItem newObject)
        {
            if (_AfterSavingChanges == null)
                return;

            // In add mode the callback receives the new object; in edit mode it receives the
            // source item, which Save copies the edits into.
            if (this.Action == ActionMode.Add)
                _AfterSavingChanges(newObject);
            else
                _AfterSavingChanges(_ItemForEditSource);
        }
        #endregion Methods
        #endregion Action
    }
}
