/*
 * Adapts the generic view-and-modify base to requisition types. A caller pushes the selected type
 * through Type_CurrentChanged, which stores it and switches the base to view mode. The overrides
 * supply the entity for each mode and persist it through RequisitionTypeService. Adding gets a new
 * object from CreateNew, editing loads the stored type again by Id, and viewing returns the passed
 * instance. The constructor hands the after-save callback to the base.
 */
using PMSModule.ViewModels.Services.Requisitions;
using System.Linq.Expressions;
using System.Windows;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;

namespace PMSModule.ViewModels.Requisitions.ReferenceBooks
{
    class TypeModifyViewModel : ViewAndModifyTViewModel<UI.Requisition.UI_RequisitionType>
    {
        #region ===================================== Свойства и локальные переменные ====================================

        /// <summary>
        /// The last selection passed to Type_CurrentChanged, which may be null.
        /// </summary>
        private UI.Requisition.UI_RequisitionType _SourceTType;

        #endregion

        #region ============================================= Конструктор ============================================

        public TypeModifyViewModel(AfterSavingChanges onTypeChanged) : base(onTypeChanged) { }

        #endregion

        #region ======================================== Методы и обработчики ========================================

        public void Type_CurrentChanged(UI.Requisition.UI_RequisitionType tType)
        {
            _SourceTType = tType;
            // The selection is stored before view mode is initialized, and it is what
            // GetTModelForViewing returns.
            Initialize_ActionView();
        }

        #region ================================================== CRUD ==================================================

        protected override UI.Requisition.UI_RequisitionType GetTModelForAdding()
        {
            return new RequisitionTypeService().CreateNew();
        }
        protected override UI.Requisition.UI_RequisitionType GetTModelForEditing()
        {
            // Returns null when nothing is selected. Otherwise the type is loaded again by Id
            // instead of reusing the instance being viewed.
            if (_SourceTType == null) return null;

            return new RequisitionTypeService().GetById(_SourceTType.Id);
        }
        protected override UI.Requisition.UI_RequisitionType GetTModelForViewing()
        {
            return _SourceTType;
        }

        protected override bool Add(UI.Requisition.UI_RequisitionType obj)
        {
            return new RequisitionTypeService().Add(obj);
        }
        /// <summary>
        /// The service sets changesHaveBeenMade, and its boolean result is passed straight to the
        /// base.
        /// </summary>
        protected override bool Save(UI.Requisition.UI_RequisitionType obj, out bool changesHaveBeenMade)
        {
            return new RequisitionTypeService().Save(obj, out changesHaveBeenMade);
        }

        #endregion

        #endregion
    }
}
