/*
 * Read-only observation panel: the add, edit and delete buttons are always hidden, so only the
 * base list and view command remain.
 */
namespace HSEQModule.ViewModels.Inspections
{
    using UI;

    internal class ObservationListPanelForLookViewModel : ObservationListPanelViewModel
    {
        public override bool CanViewAddButton => false;

        public override bool CanViewEditButton => false;

        public override bool CanViewDeleteButton => false;


        public ObservationListPanelForLookViewModel(UI_Inspection inspection, bool isForFleet) : base(inspection, isForFleet)
        { }
    }
}
