/*
 * Works like the inspection-name editor, but for inspectors and with no subclasses. The list
 * selection is kept in _SourceInspector and viewing shows that instance. Editing reloads the
 * record by Id, and new records, adds and saves all go through a fresh InspectorService.
 */
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.ModifyVM;
using HSEQModule.UI.Directories;
using HSEQModule.ViewModels.Services;

namespace HSEQModule.ViewModels.Directories
{
    class InspectorModifyViewModel : ViewAndModifyTViewModel<UI_Inspector>
    {
        /// <summary>
        /// текущий осмотрщик, выбранный в списке
        /// </summary>
        UI_Inspector _SourceInspector = null;

        public InspectorModifyViewModel(AfterSavingChanges onTypeChanged)
            : base(onTypeChanged, null)
        { }

        /// <summary>
        /// срабатывание при выборе записи в списке
        /// </summary>
        public void Inspector_CurrentChanged(UI_Inspector changedInspector)
        {
            // Set before Initialize_ActionView so the view reflects the record just chosen; a null
            // selection leaves both viewing and editing without a model.
            _SourceInspector = changedInspector;

            Initialize_ActionView();
        }

        #region Загрузка модели для добавления и изменения
        protected override UI_Inspector GetTModelForAdding()
        {
            return new InspectorService().CreateNew();
        }
        protected override UI_Inspector GetTModelForEditing()
        {
            if (_SourceInspector == null)
                return null;

            // Editing works on a record fetched by Id rather than on the list instance used for
            // viewing.
            return new InspectorService().GetById(_SourceInspector.Id);
        }
        #endregion Загрузка модели для добавления и изменения

        protected override UI_Inspector GetTModelForViewing()
        {
            return _SourceInspector;
        }

        protected override bool Add(UI_Inspector obj)
        {
            return new InspectorService().Add(obj);
        }

        protected override bool Save(UI_Inspector obj, out bool changesHaveBeenMade)
        {
            return new InspectorService().Save(obj, out changesHaveBeenMade);
        }
    }
}
