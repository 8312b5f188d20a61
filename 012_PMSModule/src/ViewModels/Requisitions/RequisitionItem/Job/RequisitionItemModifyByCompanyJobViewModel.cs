/*
 * Edits an existing job order item for the performing company, working on a copy so that the
 * source item changes only on save. GetTModelForEditing copies the source's fields into a new
 * item. Save copies them back and reports whether anything changed, and WasEdittingTModelChanged
 * compares the copy with the source; adding is not supported. A status list without Closed and
 * with an empty first entry drives field updates: when its current item changes, OnStatusChanged
 * adjusts the confirmation number and comments on the edited copy.
 */
using PMSModule.UI.Requisition;
using System;
using System.Collections.Generic;
using System.Windows.Data;
using UI;
using UIMessager;
using UIMessager.Services;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.Items;
using ViewModelBaseSolutions.ModifyVM;
using DBServices.PMS.Requisition;
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Job
{
    class RequisitionItemModifyByCompanyJobViewModel : ModifyOnWindowTEntityViewModel<UI_JobOrderItem>
    {
        #region ItemForEditSource
        /// <summary>
        /// The item passed in for editing; only Save writes back to it.
        /// </summary>
        private UI_JobOrderItem _ItemForEditSource;
        #endregion ItemForEditSource

        #region IsFocusedToNumberName
        /// <summary>
        /// Set to true when a status that needs a confirmed number is chosen.
        /// </summary>
        private Boolean _IsFocusedToNumber;
        public Boolean IsFocusedToNumber
        {
            get
            { return this._IsFocusedToNumber; }
            set
            {
                this._IsFocusedToNumber = value;
                this.RaisePropertyChanged(() => this.IsFocusedToNumber);
            }
        }
        #endregion IsFocusedToNumberName

        #region StatusList
        private ICollectionView _StatusList;
        public ICollectionView StatusList
        {
            get
            { return this._StatusList; }
            private set
            {
                this._StatusList = value;
                this.RaisePropertyChanged(() => this.StatusList);
            }
        }
        #endregion StatusList

        #region Constructor
        public RequisitionItemModifyByCompanyJobViewModel(UI_JobOrderItem itemForEdit) : base(null, null)
        {
            this._ItemForEditSource = itemForEdit;
            this.Initialize_ActionEdit();
            this.VM_Initialize();
        }

        private void VM_Initialize()
        {
            this.StatusList_Initialize();
        }
        #endregion Constructor

        #region Status
        private void StatusList_Initialize()
        {
            // Builds the choices from every OrderItemStatus value, removes Closed and puts an
            // entry built from null at the top.
            List<UI_EnumItem<OrderItemStatus, RequisitionItemStatusForCompanyEditConverter>> statusList = UI_EnumItem<OrderItemStatus, RequisitionItemStatusForCompanyEditConverter>.GetValues();
            var deleteItem = statusList.Find(i => i.Value == OrderItemStatus.Closed);
            statusList.Remove(deleteItem);
            statusList.Insert(0, new UI_EnumItem<OrderItemStatus, RequisitionItemStatusForCompanyEditConverter>(null));
            this.StatusList = new ListCollectionView(statusList);
            // Subscribed after the view is built, so the current item set during creation does not
            // run OnStatusChanged.
            this.StatusList.CurrentChanged += StatusList_CurrentChanged;
        }

        private void StatusList_CurrentChanged(Object sender, EventArgs e)
        {
            this.OnStatusChanged();
        }

        /// <summary>
        /// Reads ModifyTModel.Status rather than the list's current item, and does nothing before
        /// ModifyTModel exists. A null status only re-raises the NumberConfirm change notification.
        /// Confirmed and Delivery copy Number into an empty NumberConfirm and move focus to the
        /// number. Rejected clears both comments and NumberConfirm, and other statuses change
        /// nothing.
        /// </summary>
        private void OnStatusChanged()
        {
            if (this.ModifyTModel == null)
                return;

            if (this.ModifyTModel.Status == null)
            {
                this.ModifyTModel.RaiseNumberConfirmPropertyChanged();
                return;
            }

            switch (this.ModifyTModel.Status.Value)
            {
                case OrderItemStatus.Confirmed:
                case OrderItemStatus.Delivery:
                    // An existing NumberConfirm is kept, so choosing Confirmed again does not
                    // overwrite a number already edited.
                    if (this.ModifyTModel.NumberConfirm == null)
                        this.ModifyTModel.NumberConfirm = this.ModifyTModel.Number;
                    this.IsFocusedToNumber = true;
                    break;

                case OrderItemStatus.Rejected:
                    this.ModifyTModel.SuperintendentComment = null;
                    this.ModifyTModel.PerformerCompanyComment = null;
                    this.ModifyTModel.NumberConfirm = null;
                    break;
            }
        }
        #endregion Status

        #region AbstractMethods
        /// <summary>
        /// This view model only edits, so the adding path throws.
        /// </summary>
        protected override UI_JobOrderItem GetTModelForAdding()
        {
            throw new NotSupportedException();
        }

        protected override UI_JobOrderItem GetTModelForEditing()
        {
            UI_JobOrderItem result = new UI_JobOrderItem();
            result.CopyFieldForEditing(this._ItemForEditSource);
            return result;
        }

        protected override Boolean Add(UI_JobOrderItem obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Nothing is persisted here. The copy's fields go back into the source item, and
        /// CopyFieldForEditing's result is reported as whether changes were made; the save itself
        /// always returns true.
        /// </summary>
        protected override Boolean Save(UI_JobOrderItem obj, out Boolean changesHaveBeenMade)
        {
            changesHaveBeenMade = this._ItemForEditSource.CopyFieldForEditing(obj);
            return true;
        }

        protected override Boolean WasEdittingTModelChanged()
        {
            return !this.ModifyTModel.CompareInitialDataForEditing(this._ItemForEditSource);
        }
        #endregion AbstractMethods
    }
}
