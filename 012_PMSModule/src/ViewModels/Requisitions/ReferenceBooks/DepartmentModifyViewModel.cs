/*
 * Supplies the department record that a base view-and-modify view model works on: a new one from
 * RequisitionDepartmentService for adding, one reloaded from the service by Id for editing, and
 * the last selected department as is for viewing. Adding and saving go through a new service
 * instance on each call, and the constructor hands the save callback to the base.
 */
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using ViewModelBaseSolutions.ModifyVM;

namespace PMSModule.ViewModels.Requisitions.ReferenceBooks
{
    internal class DepartmentModifyViewModel : ViewAndModifyTViewModel<UI_RequisitionDepartment>
    {
        /// <summary>
        /// Last department reported by Department_CurrentChanged; null until then, and read by the
        /// editing and viewing getters.
        /// </summary>
        private UI_RequisitionDepartment _SourceTDepatment;

        public DepartmentModifyViewModel(AfterSavingChanges onDepatmentChanged) :
            base(onDepatmentChanged, null)
        { }


        /// <summary>
        /// Stores the selection, which may be null, then switches to view mode so the display
        /// follows it.
        /// </summary>
        public void Department_CurrentChanged(UI_RequisitionDepartment tDepatment)
        {
            _SourceTDepatment = tDepatment;
            Initialize_ActionView();
        }

        public override void Deinitialize()
        {
            base.Deinitialize();
        }




        protected override UI_RequisitionDepartment GetTModelForAdding()
        {
            return new RequisitionDepartmentService().CreateNew();
        }

        protected override UI_RequisitionDepartment GetTModelForEditing()
        {
            // With no selection there is nothing to edit, so null is returned without calling the
            // service.
            if (_SourceTDepatment == null) return null;
            return new RequisitionDepartmentService().GetById(_SourceTDepatment.Id);
        }

        protected override UI_RequisitionDepartment GetTModelForViewing()
        {
            // Returns the stored instance itself, not a reloaded one.
            return _SourceTDepatment;
        }


        protected override bool Add(UI_RequisitionDepartment obj)
        {
            return new RequisitionDepartmentService().Add(obj);
        }

        protected override bool Save(UI_RequisitionDepartment obj, out bool changesHaveBeenMade)
        {
            // The service sets changesHaveBeenMade.
            return new RequisitionDepartmentService().Save(obj, out changesHaveBeenMade);
        }
    }
}
