/*
 * Supplies the add, edit and view hooks of the generic modify view model for requisition
 * destinations, and hands loading and saving to a new RequisitionDestinationService created on
 * each call. The list view model passes the selected destination in through
 * Destination_CurrentChanged, which stores it and calls Initialize_ActionView.
 */
using ViewModelBaseSolutions.ModifyVM;
using UI;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using ViewModelBaseSolutions.UIEntityHelper;

namespace PMSModule.ViewModels.Requisitions.ReferenceBooks
{
    internal class DestinationModifyViewModel : ViewAndModifyTViewModel<UI_RequisitionDestination>
    {
        private UI_RequisitionDestination _SourceTDestination;

        
        /// <summary>
        /// The callback goes to the base with a null second argument; DestinationsViewModel passes
        /// its DestinationsList_Initialize here.
        /// </summary>
        public DestinationModifyViewModel(AfterSavingChanges onTypeChanged)
            : base(onTypeChanged, null)
        {
        }

        public void Destination_CurrentChanged(UI_RequisitionDestination tDestination)
        {
            // Stored before Initialize_ActionView runs, so GetTModelForViewing and
            // GetTModelForEditing already see the new selection.
            _SourceTDestination = tDestination;
            Initialize_ActionView();
        }
        public override void Deinitialize()
        {
            base.Deinitialize();
        }



        protected override UI_RequisitionDestination GetTModelForAdding()
        {
            return new RequisitionDestinationService().CreateNew();
        }

        protected override UI_RequisitionDestination GetTModelForEditing()
        {
            // With nothing selected, editing gets no model.
            if (_SourceTDestination == null) return null;
            // The model to edit is read again through the service by Id instead of being taken
            // from the list.
            return new RequisitionDestinationService().GetById(_SourceTDestination.Id);
        }

        protected override UI_RequisitionDestination GetTModelForViewing()
        {
            // Viewing uses the list's own object as it is, with no reload.
            return _SourceTDestination;
        }

        protected override bool Add(UI_RequisitionDestination obj)
        {
            return new RequisitionDestinationService().Add(obj);
        }
        protected override bool Save(UI_RequisitionDestination obj, out bool changesHaveBeenMade)
        {
            return new RequisitionDestinationService().Save(obj, out changesHaveBeenMade);
        }
    }
}
