/*
 * Edits the data and attached files of one document in a window, creating a new document record
 * when the passed document has no id yet. GetTModelForEditing loads or creates the entity and
 * builds the checked file collection that FileListManagedVM manages. Save takes the files marked
 * for adding or deleting from that collection, and WasEdittingTModelChanged checks it as well.
 * When the base class runs the modify command, the caller's callback receives the document.
 */
using DMSModule.UI.DMS;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Linq;
using UI;
using UIMessager.Properties;
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using DBServices.DMS;
using DMSModule.ViewModels.Services.DMS;
using DBServices.UsualEntity;
using System.Collections.Generic;

namespace DMSModule.ViewModels.DMS.Document
{
    internal class EnterDataForDocumentViewModel : ModifyOnWindowTEntityViewModel<UI_Document>
    {
        /// <summary>
        /// Assigned in GetTModelForEditing, then read by FileListManagedVM, Save and
        /// WasEdittingTModelChanged.
        /// </summary>
        private UI_CheckedItemCollection<UI_FileItem<DMS_DocumentFileInfo>> _DocFiles;

        #region Properties
        public DelegateCommand OpenCompanyDocumentFormsCommand { get; private set; }
        public ManageCheckedTFileItemCollectionViewModel<DMS_DocumentFileInfo> FileListManagedVM { get; set; }
        public UI_Document SourceDocument { get; set; }
        public bool HasCompanyDocumentForms { get; set; }
        #endregion Properties

        Action<UI_Document> _onFinishEnterDocData { get; set; }
        public EnterDataForDocumentViewModel(UI_Document doc, TypeDocumentation docType, Action<UI_Document> onFinishEnterDocData)
          : base(null, null)
        {
            this.SourceDocument = doc;

            this._onFinishEnterDocData = onFinishEnterDocData;

            // CanExecute reads the title's HasFiles each time it is queried, but nothing in this
            // class raises CanExecuteChanged.
            OpenCompanyDocumentFormsCommand = new DelegateCommand(OnOpenCompanyDocumentForms, () => this.SourceDocument.DocumentTitle.HasFiles);

            this.HasCompanyDocumentForms = docType == TypeDocumentation.VesselDocuments;

            base.OnModifyCommandExecute += EnterDataForDocumentViewModel_OnModifyCommandExecute;

            // FileListManagedVM is created only after this call and takes whatever _DocFiles holds
            // at that moment; _DocFiles is assigned in GetTModelForEditing.
            this.Initialize_ActionEdit();

            FileListManagedVM = new ManageCheckedTFileItemCollectionViewModel<DMS_DocumentFileInfo>(this._DocFiles);
        }

        protected override UI_Document GetTModelForAdding()
        {
            // Only editing is supported here, and Add throws as well.
            throw new NotSupportedException();
        }
        protected override UI_Document GetTModelForEditing()
        {
            UI_Document doc = null;
            // Id 0 marks a document not yet stored, so a fresh one is built from the title id,
            // plus the ship id when the source has one; otherwise the stored document is read
            // together with its files.
            if (this.SourceDocument.Id == 0)
                doc = this.SourceDocument.IdShip.HasValue
                    ? new DocumentService().CreateNewDocument(this.SourceDocument.IdDocumentTitle, this.SourceDocument.IdShip)
                    : new DocumentService().CreateNewDocument(this.SourceDocument.IdDocumentTitle);
            else
                doc = new DocumentService().GetByIdWithFiles(this.SourceDocument.Id);

            // инициализация коллекции Файлов
            this._DocFiles = new UI_CheckedItemCollection<UI_FileItem<DMS_DocumentFileInfo>>(doc.Files);
            return doc;
        }

        protected override bool Add(UI_Document obj)
        {
            throw new NotSupportedException();
        }

        protected override bool Save(UI_Document obj, out bool changesHaveBeenMade)
        {
            // A new document is stored with only the files marked for adding, and the service's
            // result doubles as changesHaveBeenMade. An existing one passes both added and deleted
            // files and lets the service report whether anything changed.
            if (this.SourceDocument.Id == 0)
            {
                List<UI_FileItem<DMS_DocumentFileInfo>> addedFiles = _DocFiles.GetItemsByState(UI_CheckedState.CheckForAdding);

                return changesHaveBeenMade = new DocumentService().AddWithFiles(obj, addedFiles);
            }
            else
            {
                List<UI_FileItem<DMS_DocumentFileInfo>> addedFiles = _DocFiles.GetItemsByState(UI_CheckedState.CheckForAdding);
                List<UI_FileItem<DMS_DocumentFileInfo>> deletedFiles = _DocFiles.GetItemsByState(UI_CheckedState.CheckForDeleting);

                return new DocumentService().Save(obj, addedFiles, deletedFiles, out changesHaveBeenMade);
            }
        }

        private void EnterDataForDocumentViewModel_OnModifyCommandExecute(UI_Document obj)
        {
            // The callback may be null; the document list passes its Reload here.
            if (_onFinishEnterDocData != null) _onFinishEnterDocData(obj);
        }

        protected override bool WasEdittingTModelChanged()
        {
            // A new document counts as changed once any field is filled, while an existing one
            // defers to the base comparison. In both cases, a file with a pending add or delete
            // state, or with edited properties, also counts as a change.
            if (this.ModifyTModel.Id == 0)
            {
                if (!ModifyTModel.IsEmpty())
                    return true;
            }
            else
                if (base.WasEdittingTModelChanged())
                    return true;

            // проверка измениний во вложенных файлах
            if (_DocFiles.Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged))
                return true;

            return false;
        }

        private void OnOpenCompanyDocumentForms()
        {
            ViewCreator.ViewCompanyDocumentFormListView_Show(SourceDocument.DocumentTitle);
        }
    }
}
