/*
 * Backs the single-record panel for fuel types. The list view model reports each selection change
 * here, which puts the panel into view mode on that record. The add, edit, view and save paths
 * create, reload, return or persist the record, and each call uses a new FuelTypeService. The
 * constructor hands its callback to the base class as its AfterSavingChanges delegate.
 */
using BaseLib.Services;
using ViewModelBaseSolutions.ModifyVM;
using DBServices.MRV;
using MRVModule.ViewModels.Services;
using MRVModule.UI.Directories;

namespace MRVModule.ViewModels.Directories
{
    /// <summary>
    /// Модель представления для окна модификации(добавление/редактирования) и просмотра вида топлива
    /// </summary>
    class FuelTypeModifyViewModel : ViewAndModifyTViewModel<UI_FuelType>
    {
        #region Служебные поля

        /// <summary>
        /// Set only by FuelType_CurrentChanged; editing reads its Id and viewing returns it as is.
        /// </summary>
        UI_FuelType _SourceFuelType;    //если = null выюраны несколько типов или вообще ни одного, если не null, то выбран только 1 тип

        #endregion

        #region public members

        public FuelTypeModifyViewModel(AfterSavingChanges onTypeChanged): base(onTypeChanged, null)
        {}
        #endregion

        #region private members
        public void FuelType_CurrentChanged(UI_FuelType changedFuelType)
        {
            _SourceFuelType = changedFuelType;
            // Re-enters view mode on every selection change, so the panel follows the newly
            // selected record.
            Initialize_ActionView();
        }
        protected override UI_FuelType GetTModelForAdding()
        {
            return new FuelTypeService().CreateNew();
        }
        protected override UI_FuelType GetTModelForEditing()
        {
            // With no selection there is nothing to edit; otherwise the record is reloaded by Id
            // instead of being edited through the list's instance.
            if (_SourceFuelType == null) return null;
            return new FuelTypeService().GetById(_SourceFuelType.Id);
        }
        protected override UI_FuelType GetTModelForViewing()
        {
            // Viewing uses the list's own instance directly, with no reload.
            return _SourceFuelType;
        }
        protected override bool Add(UI_FuelType obj)
        {
            return new FuelTypeService().Add(obj);
        }
        protected override bool Save(UI_FuelType obj, out bool changesHaveBeenMade)
        {
            return new FuelTypeService().Save(obj, out changesHaveBeenMade);
        }
        #endregion
    }
}
