/*
 * Shared editing logic for a spare order item shown in a window. ModifyTModel can be bound to a
 * spare picked from the spare library or to a free-text "other" spare with a name and unit. Each
 * choice opens a modal dialog. On the library path, the item's object and ship store item are
 * reloaded after the dialog closes, but only if the callback actually replaced the spare. After
 * either dialog, IsFocusedToNumber is raised so the view can focus the number field.
 */
using DBServices;
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using PMSModule.Forms.SpareLibrary;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.Requisition.Spare;
using PMSModule.ViewModels.Services.Requisitions;
using System;
using System.Linq.Expressions;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Spare
{
    internal abstract class RequisitionItemModifyBaseViewModel : ViewModelBaseSolutions.ModifyVM.ModifyOnWindowTEntityViewModel<UI_SpareOrderItem>
    {
        #region Declare

        #region Fields
        /// <summary>
        /// Set by a selection callback when the spare is replaced. ReloadObjectAndStoreItem
        /// consumes and clears it, so the reload happens once per real change and not when the same
        /// spare is picked again.
        /// </summary>
        protected bool _NeedReloadObjectAndStoreItem;

        private bool _IsFocusedToNumber = false;
        #endregion


        #region Properties
        public DelegateCommand OpenSpareLibForSelectCommand { get; protected set; }
        public DelegateCommand EnterOtherSpareCommand { get; protected set; }




        public bool IsFocusedToNumber
        {
            get
            {
                return _IsFocusedToNumber;
            }
            set
            {
                _IsFocusedToNumber = value;
                RaisePropertyChanged(() => IsFocusedToNumber);
            }
        }
             
        #endregion

        #endregion
        public bool IsCompanyModule
        {
            get
            {
               return   BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company ? true : false;
            }
        }
        public SparePanelViewModel SparePanelVM { get; set; }
        /// <summary>
        /// Nullable ship id, passed to the spare panel, to the service calls that set the spare and
        /// object, and to the ship catalog lookup.
        /// </summary>
        private int? _IdShip { get; set; }

        #region Action
        #region Constructors

        #region RequisitionModule
        public RequisitionItemModifyBaseViewModel(int? idShip)
            : base(null, null)
        {
            _IdShip = idShip;
        }
        #endregion RequisitionModule

        #endregion Constructors

        #region Methods


        protected virtual void VM_Initialize()
        {
            #region UI command
            OpenSpareLibForSelectCommand = new DelegateCommand(OnOpenSpareLibForSelect);
            EnterOtherSpareCommand = new DelegateCommand(OnEnterOtherSpare);
            #endregion UI command

            // Reads ModifyTModel, so derived constructors call VM_Initialize only after
            // initialising the add or edit model.
            SparePanelVM = new SparePanelViewModel(ModifyTModel, _IdShip, true, true);
        }
        protected void StoreItem_Initialize(UI_SpareOrderItem item)
        {
           new SpareOrderItemService().LoadShipStoreItemForOrderItem(item);
        }

        /// <summary>
        /// Callback for the spare library form. Picking the spare already on the item returns true
        /// and changes nothing. Otherwise the object link is cleared, a reload is flagged, and the
        /// service's result for setting the spare is returned. The form is always told to close.
        /// </summary>
        private bool OnSelectFromSpareLibrary(PMS_SpareLib selectLibSpare, out bool closeFormAfterSelection)
        {
            closeFormAfterSelection = true;

            if (ModifyTModel.SpareLib == null || ModifyTModel.SpareLib.Id != selectLibSpare.Id)
            {
                ModifyTModel.Object = null;
                _NeedReloadObjectAndStoreItem = true;
                bool res= new SpareOrderItemService().SetSpareForItem(selectLibSpare, ModifyTModel, _IdShip);

                SparePanelVM.OnSpareOrderItemChanged();
                
                return res;        
            }

            return true;
        }
        /// <summary>
        /// Callback for the other-spare dialog; like a new library spare, it also clears the object
        /// link.
        /// </summary>
        private void SetOtherSpare(string spareName, UnitValue spareUnit)
        {
            ModifyTModel.SetOtherSpare(spareName, spareUnit);
            ModifyTModel.Object = null;
        }

        protected void ReloadObjectAndStoreItem(PMS_Object_Spare obj_spare_ref)
        {
            if (_NeedReloadObjectAndStoreItem)
            {               
                _NeedReloadObjectAndStoreItem = false;

                new SpareOrderItemService().SetObjectForOrderItem(obj_spare_ref,ModifyTModel , _IdShip);

                StoreItem_Initialize(ModifyTModel);
            }
        }

        private void OnOpenSpareLibForSelect()
        {
            SpareLibraryForm newSpLibForm = new SpareLibraryForm(SpareLibraryForm.SpareLibPanelMode.Selecting, true, SpareLibTabsType.MaterialCatalogs,
                                                                 OnSelectFromSpareLibrary);
            newSpLibForm.ShowDialog();

            // The dialog is modal, so this runs only after it closes. The catalog lookup is made
            // even when nothing changed, but ReloadObjectAndStoreItem ignores it unless the
            // callback flagged a new spare.
            ReloadObjectAndStoreItem(newSpLibForm.GetSelectedObjectFromShipCatalog(_IdShip));

            IsFocusedToNumber = true;
        }

        private void OnEnterOtherSpare()
        {
            ViewCreator.RequisitionItemVesselOther_Show(ModifyTModel.OtherSpareName, ModifyTModel.OtherSpareUnit, SetOtherSpare);

            // Unlike the library path, the store item is reloaded after every close of this
            // dialog, whether or not the name or unit changed.
            StoreItem_Initialize(ModifyTModel);


            IsFocusedToNumber = true;
        }
        #endregion Methods
        #endregion Action
    }
}
