/*
 * Holds the inspection-name record picked in a list and serves it to the ViewAndModifyTViewModel
 * base. The viewed model is the list instance itself, editing reloads the record by Id through
 * InspectionNameService, and add and save go straight to that service. The company and fleet
 * subclasses differ only in how a new record is created.
 */
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.ModifyVM;
using HSEQModule.UI.Directories;
using HSEQModule.ViewModels.Services;

namespace HSEQModule.ViewModels.Directories
{
    abstract class InspectionNameModifyViewModel : ViewAndModifyTViewModel<UI_InspectionName>
    {
        /// <summary>
        /// текущая запись из списка форм осмотра
        /// </summary>
        UI_InspectionName _SourceInspectionName = null;

        public InspectionNameModifyViewModel(AfterSavingChanges onTypeChanged)
            : base(onTypeChanged, null)
        { }

        /// <summary>
        /// срабатывание при выборе записи в списке
        /// </summary>
        public void InspectionName_CurrentChanged(UI_InspectionName changedInspectionName)
        {
            // Stored before Initialize_ActionView so that the viewing and editing overrides read
            // the newly selected record; null is accepted and means nothing is selected.
            _SourceInspectionName = changedInspectionName;

            Initialize_ActionView();
        }

        protected abstract override UI_InspectionName GetTModelForAdding();

        protected override UI_InspectionName GetTModelForEditing()
        {
            // With no selection there is nothing to edit, so null is returned instead of a lookup.
            if (_SourceInspectionName == null)
                return null;

            return new InspectionNameService().GetById(_SourceInspectionName.Id);
        }

        protected override UI_InspectionName GetTModelForViewing()
        {
            return _SourceInspectionName;
        }

        protected override bool Add(UI_InspectionName obj)
        {
            return new InspectionNameService().Add(obj);
        }

        protected override bool Save(UI_InspectionName obj, out bool changesHaveBeenMade)
        {
            return new InspectionNameService().Save(obj, out changesHaveBeenMade);
        }
    }
}
