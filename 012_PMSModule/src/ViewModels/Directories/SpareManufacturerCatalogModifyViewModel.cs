/*
 * Lets a generic view-and-modify base class view, add and edit spare manufacturer catalog records.
 * The record selected elsewhere is stored when the selection changes, and the base view setup is
 * then run again. Viewing shows that stored record as it is. Editing fetches a fresh copy by its
 * Id. Adding starts from a record the catalog service creates. Add and save go straight to the
 * service, and the constructor's callback is passed to the base class.
 */
using DBServices.PMS;
using PMSModule.UI.Directories;
using PMSModule.ViewModels.Services.Directories;
using ViewModelBaseSolutions.ModifyVM;

namespace PMSModule.ViewModels.Directories
{
    class SpareManufacturerCatalogModifyViewModel : ViewAndModifyTViewModel<UI_SpareManufacturerCatalog>
    {
        private UI_SpareManufacturerCatalog _SourceTSpareManufacturerCatalog;

        public SpareManufacturerCatalogModifyViewModel(AfterSavingChanges onSpareManufacturerCatalogChanged)
            : base(onSpareManufacturerCatalogChanged, null)
        {
        }

        /// <summary>
        /// The new selection is stored before Initialize_ActionView runs, so any of the Get…TModel
        /// overrides that call reaches already sees it.
        /// </summary>
        public void SpareManufacturerCatalog_CurrentChanged(UI_SpareManufacturerCatalog tSpareManufacturerCatalog)
        {
            _SourceTSpareManufacturerCatalog = tSpareManufacturerCatalog;

            this.Initialize_ActionView();
        }

        public override void Deinitialize()
        {
            base.Deinitialize();
        }

        protected override UI_SpareManufacturerCatalog GetTModelForAdding()
        {
            return new SpareManufacturerCatalogService().CreateNew();
        }

        protected override UI_SpareManufacturerCatalog GetTModelForEditing()
        {
            // With nothing selected there is no Id to load, so null is returned instead of reading
            // Id from a null reference.
            if (_SourceTSpareManufacturerCatalog == null)
                return null;
            // Editing does not reuse the stored selection; it loads the record again by Id through
            // a new service instance.
            return new SpareManufacturerCatalogService().GetById(_SourceTSpareManufacturerCatalog.Id);
        }

        protected override UI_SpareManufacturerCatalog GetTModelForViewing()
        {
            return _SourceTSpareManufacturerCatalog;
        }

        protected override bool Add(UI_SpareManufacturerCatalog obj)
        {
            return new SpareManufacturerCatalogService().Add(obj);
        }

        protected override bool Save(UI_SpareManufacturerCatalog obj, out bool changesHaveBeenMade)
        {
            return new SpareManufacturerCatalogService().Save(obj, out changesHaveBeenMade);
        }
    }
}
