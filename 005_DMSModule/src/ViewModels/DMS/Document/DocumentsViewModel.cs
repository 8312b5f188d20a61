/*
 * Lists the documents of one documentation type, company-wide or for a ship, in a
 * ListCollectionView and narrows that view by partition, active state and the search condition.
 * LoadFullData loads the titles of the type, then ReloadForShip and Reload rebuild the list
 * through DocumentList_Initialize before filter reapplies isInFilter. The title list, ship,
 * partition and activity flag sit in fields, so every rebuild or refilter uses the latest values.
 * Each change of the current item re-evaluates the five commands; the edit and activity handlers
 * rebuild the list once their work succeeds.
 */
using BaseLib;
using DBServices.DMS;
using DBServices.UsualEntity;
using DMSModule.UI.DMS;
using DMSModule.ViewModels.Services.DMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using UI;
using ViewModelBaseSolutions.UIEntityHelper;
using Message = UIMessager.Services.Message;
using DMSModule.Properties;
using DMSModule.ViewModels.DMS.DocumentManagement;

namespace DMSModule.ViewModels.DMS.Document
{
    internal class DocumentsViewModel : NotificationObject
    {
        public DelegateCommand EnterDocDataCommand { get; private set; }
        public DelegateCommand OpenFilesCommand { get; private set; }
        public DelegateCommand ActivateCommand { get; private set; }
        public DelegateCommand DeactivateCommand { get; private set; }
        public DelegateCommand OpenCompanyDocumentFormsCommand { get; private set; }

        #region Properties
        private ListCollectionView _DocumenteList;
        public ListCollectionView DocumentList
        {
            get { return _DocumenteList; }
            private set
            {
                _DocumenteList = value;
                this.RaisePropertyChanged(() => this.DocumentList);
            }
        }

        /// <summary>
        /// Read from the view's current item, so it is null when no list is loaded or nothing is
        /// selected, and it raises no change notification of its own.
        /// </summary>
        public UI_Document SelectedDocItem
        {
            get { return DocumentList != null ? (DocumentList.CurrentItem as UI_Document) : null; }
        }

        /// <summary>
        /// Set only by LoadFullData and handed to DocumentService on every rebuild, so LoadFullData
        /// has to run before ReloadForShip for the title list to be filled.
        /// </summary>
        List<UI_DocumentTitle> _DocumentTitleList { get; set; }
        Ship _CurrentShip { get; set; }
        bool _IsShowNonActiveDocuments { get; set; }
        /// <summary>
        /// Used by isInFilter: a null partition, or an item whose Type is not UI_TypeItem.Class,
        /// lets documents of every partition through.
        /// </summary>
        UI_Item<UI_Partition> _CurrentPartition { get; set; }
        private DocumentSearchConditionViewModel _SearchCondition { get; set; }

        TypeDocumentation _docType;
        /// <summary>
        /// Supplies the check date for ship documents on each rebuild; when no function was given,
        /// ship documents are fetched with a null date.
        /// </summary>
        private Func<DateTime?> _getCheckDateFunc;

        public bool CanManageDocData
        {
            // True for company documents whatever the module; otherwise true only when the current
            // module differs from the default TypeModule value.
            get { return _docType == TypeDocumentation.CompanyDocuments || AppManager.CommonInfo.Module != default(CommonProgrammInfo.TypeModule); }
        }
        public bool HasCompanyDocumentForms { get; set; }
        #endregion Properties
        public DocumentsViewModel(TypeDocumentation docType, DocumentSearchConditionViewModel condition, Func<DateTime?> getCheckDateFunc)
        {
            _docType = docType;

            _SearchCondition = condition;

            this._getCheckDateFunc = getCheckDateFunc;

            // Every CanExecute reads the current item directly, so the buttons update only when
            // DocumentList_CurrentChanged raises CanExecuteChanged.
            EnterDocDataCommand = new DelegateCommand(OnEnterDocData, () => DocumentList != null && DocumentList.CurrentItem != null);
            OpenFilesCommand = new DelegateCommand(OnOpenFiles, () => DocumentList != null && DocumentList.CurrentItem != null && (DocumentList.CurrentItem as UI_Document).HasFiles);
            ActivateCommand = new DelegateCommand(OnActivate, () => DocumentList != null && DocumentList.CurrentItem != null && !(DocumentList.CurrentItem as UI_Document).IsActive);
            DeactivateCommand = new DelegateCommand(OnDeactivate, () => DocumentList != null && DocumentList.CurrentItem != null && (DocumentList.CurrentItem as UI_Document).IsActive);
            OpenCompanyDocumentFormsCommand = new DelegateCommand(OnOpenCompanyDocumentForms, () => DocumentList != null && DocumentList.CurrentItem != null && (DocumentList.CurrentItem as UI_Document).DocumentTitle.HasFiles);

            // Company document forms are offered only in the vessel documentation view.
            HasCompanyDocumentForms = _docType == TypeDocumentation.VesselDocuments;
        }
        private void DocumentList_Initialize(UI_Document doc = null)
        {
            // With no explicit document, the item that was current before the rebuild is
            // remembered so the selection can be restored afterwards.
            if (doc == null && this.DocumentList != null)
                doc = this.DocumentList.CurrentItem as UI_Document;

            DateTime? checkDate = this._getCheckDateFunc != null
                ? this._getCheckDateFunc()
                : null;
            // Company documents are always evaluated for today, ship documents for the
            // caller-supplied check date, which may be null.
            List<UI_Document> documents = _docType == TypeDocumentation.CompanyDocuments
                ? new DocumentService().GetAllForCompany(_DocumentTitleList, DateTime.Today)
                : new DocumentService().GetAllForShip(_DocumentTitleList, _CurrentShip, checkDate);

            if (documents == null)
            {
                this.DocumentList = null;
                // The commands still need refreshing here, because their CanExecute tests
                // DocumentList for null and no view exists to raise CurrentChanged.
                DocumentList_CurrentChanged(this, EventArgs.Empty);
                return;
            }

            this.DocumentList = new ListCollectionView(documents);

            // The handler is attached after construction, so the new view's initial current item
            // raises nothing; only the move below can notify.
            this.DocumentList.CurrentChanged += DocumentList_CurrentChanged;

            // Restores the remembered document; if it is null or not in the new list, the view
            // ends with no current item.
            this.DocumentList.MoveCurrentTo(doc);
        }

        #region Public
        /// <summary>
        /// Загрузка данных не зависимо от коллекции партиций и судов.
        /// </summary>
        public void LoadFullData(Ship ship = null, UI_Item<UI_Partition> filterPartition = null)
        {
            // Titles are loaded before ReloadForShip because the rebuild passes them to
            // DocumentService.
            _DocumentTitleList = new DocumentTitleService().GetAllOfType(_docType);
            _CurrentPartition = filterPartition;
            ReloadForShip(ship);
        }

        public void ReloadForShip(Ship ship)
        {
            _CurrentShip = ship;
            Reload();
        }

        private void Reload(UI_Document doc = null)
        {
            // Passing null lets the rebuild keep whichever document is current; because the view
            // is new, the filter must be set on it again.
            DocumentList_Initialize(null);
            filter();
        }

        public void SelectDocument(UI_DocumentTitle docTitle)
        {
            if (docTitle == null || DocumentList == null) return;

            // The view was built from a List<UI_Document>, so this cast holds; the first document
            // with the title's id wins, and when none matches, MoveCurrentTo(null) leaves nothing
            // selected.
            UI_Document doc = (DocumentList.SourceCollection as List<UI_Document>)
                .Where(i => i.IdDocumentTitle == docTitle.Id)
                .FirstOrDefault();

            DocumentList.MoveCurrentTo(doc);
        }

        public void FilterDocumentListForPartition(UI_Item<UI_Partition> partition)
        {
            _CurrentPartition = partition;
            filter();
        }
        public void FilterDocumentListByActivity(bool isShowNonActiveDocuments)
        {
            _IsShowNonActiveDocuments = isShowNonActiveDocuments;
            filter();
        }

        public void FilterDocumentListOnSearchCondition()
        {
            filter();
        }

        private void filter()
        {
            if (DocumentList == null) return;
            // Assigning the predicate makes the view re-run isInFilter over every item, which is
            // how changed partition, activity or search fields take effect; before a list exists
            // the call does nothing.
            this.DocumentList.Filter = new Predicate<object>(isInFilter);
        }

        private bool isInFilter(object obj)
        {
            UI_Document doc = obj as UI_Document;
            if (doc == null) return false;

            // A document whose title is null passes the partition test.
            if (_CurrentPartition != null &&
                _CurrentPartition.Type == UI_TypeItem.Class &&
                doc.DocumentTitle != null &&
                doc.DocumentTitle.IdPartition != _CurrentPartition.ItemObject.Id)
                return false;

            if (!_IsShowNonActiveDocuments && !doc.IsActive)
                return false;

            // фильтрация по условию поиска
            if (_SearchCondition != null && _SearchCondition.IsNotEmpty)
            {
                // Each non-blank field is a case-insensitive substring test: Number "ab" keeps a
                // document numbered "XAB-1" and drops "12". Only the form-number text is trimmed,
                // and a document without a form number fails that test.
                if (!string.IsNullOrWhiteSpace(_SearchCondition.Number) && doc.Number.IndexOf(_SearchCondition.Number, StringComparison.OrdinalIgnoreCase) < 0)
                    return false;
                if (!string.IsNullOrWhiteSpace(_SearchCondition.FormNumber) && (string.IsNullOrWhiteSpace(doc.FormNumber) || doc.FormNumber.IndexOf(_SearchCondition.FormNumber.Trim(), StringComparison.OrdinalIgnoreCase) < 0))
                    return false;
                if (!string.IsNullOrWhiteSpace(_SearchCondition.Name) && doc.Name.IndexOf(_SearchCondition.Name, StringComparison.OrdinalIgnoreCase) < 0)
                    return false;
            }
            return true;
        }
        #endregion Public

        private void DocumentList_CurrentChanged(object sender, EventArgs e)
        {
            this.EnterDocDataCommand.RaiseCanExecuteChanged();
            this.OpenFilesCommand.RaiseCanExecuteChanged();
            this.ActivateCommand.RaiseCanExecuteChanged();
            this.DeactivateCommand.RaiseCanExecuteChanged();
            this.OpenCompanyDocumentFormsCommand.RaiseCanExecuteChanged();
        }

        private void OnEnterDocData()
        {
            // Reload is passed as the finish callback, so once the edit window reports back, the
            // list is rebuilt and keeps the current selection.
            ViewCreator.EnterDataForDocumentView_Show(DocumentList.CurrentItem as UI_Document, _docType, Reload);
        }

        private void OnOpenFiles()
        {
            ViewCreator.ViewDocumentFileListView_Show(DocumentList.CurrentItem as UI_Document);
        }

        private void OnActivate()
        {
            // Answering No leaves the document unchanged; the service call and the reload happen
            // only after confirmation.
            if (Message.MsgConfirm.Show(ResourcesMsg.mConfirMakeVisibleDocument) == System.Windows.MessageBoxResult.No)
                return;
            if (new DocumentService().ManagedActivity(DocumentList.CurrentItem as UI_Document, true))
                Reload();
        }
        private void OnDeactivate()
        {
            if (Message.MsgConfirm.Show(ResourcesMsg.mConfirmMakeInvisibleDocument) == System.Windows.MessageBoxResult.No)
                return;
            // After a successful deactivation the rebuild reapplies the filter, so the document
            // disappears from view unless non-active documents are shown.
            if (new DocumentService().ManagedActivity(DocumentList.CurrentItem as UI_Document, false))
                Reload();
        }
        private void OnOpenCompanyDocumentForms()
        {
            ViewCreator.ViewCompanyDocumentFormListView_Show((DocumentList.CurrentItem as UI_Document).DocumentTitle);
        }
    }
}
