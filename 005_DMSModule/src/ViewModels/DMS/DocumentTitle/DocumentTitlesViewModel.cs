using BaseLib;
using DMSModule.UI.DMS;
using DMSModule.ViewModels.DMS.DocumentManagement;
using DMSModule.ViewModels.Services.DMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using UI;
using UIMessager.Forms;
using UIMessager.Services.Message;

namespace DMSModule.ViewModels.DMS.DocumentTitle
{
    /// <summary>
    /// View model for the list of document headings of one documentation type, filtered by the
    /// current section and the shared search conditions.
    /// </summary>
    internal class DocumentTitlesViewModel : NotificationObject
    {
        private TypeDocumentation _docType { get; set; }

        /// <summary>
        /// Свойство.
        /// Список документов с признаком "Заголовок".
        /// </summary>
        private ListCollectionView _DocumentTitleList;
        public ListCollectionView DocumentTitleList
        {
            get { return _DocumentTitleList; }
            private set
            {
                _DocumentTitleList = value;
                RaisePropertyChanged(() => DocumentTitleList);
            }
        }

        /// <summary>
        /// Свойство.
        /// Выбранный для редактирования документ с признаком "Заголовок".
        /// </summary>
        public UI_DocumentTitle SelectedDocTitleItem { get { return DocumentTitleList != null ? DocumentTitleList.CurrentItem as UI_DocumentTitle : null; } }

        private UI_Item<UI_Partition> _CurrentPartition { get; set; }

        public delegate void SetCurrentPartitionItem(UI_Item<UI_Partition> item);
        private event SetCurrentPartitionItem _setCurrentPartitionItem;

        private ModifyDocumentTitleViewModel _ModifyDocumentTitleVM;
        public ModifyDocumentTitleViewModel ModifyDocumentTitleVM
        {
            get { return _ModifyDocumentTitleVM; }
            private set
            {
                _ModifyDocumentTitleVM = value;
                RaisePropertyChanged(() => ModifyDocumentTitleVM);
            }
        }

        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand OpenCompanyDocumentFormsCommand { get; private set; }
        public bool HasCompanyDocumentForms { get; set; }
        private DocumentSearchConditionViewModel _SearchCondition { get; set; }


        public DocumentTitlesViewModel(TypeDocumentation docType, SetCurrentPartitionItem setCurrentPartitionItem, DocumentSearchConditionViewModel condition)
        {
            _docType = docType;
            _setCurrentPartitionItem = setCurrentPartitionItem;
            _SearchCondition = condition;

            AddNewCommand = new DelegateCommand(OnAddNew);
            EditCommand = new DelegateCommand(OnEdit, () => DocumentTitleList != null && DocumentTitleList.CurrentItem != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => DocumentTitleList != null && DocumentTitleList.CurrentItem != null);
            OpenCompanyDocumentFormsCommand = new DelegateCommand(OnOpenCompanyDocumentForms, () => DocumentTitleList != null && DocumentTitleList.CurrentItem != null);

            HasCompanyDocumentForms = _docType == TypeDocumentation.VesselDocuments;

            ModifyDocumentTitleVM = new ModifyDocumentTitleViewModel(_docType, AfterModifyDocumentTitle);
        }


        /// <summary>
        /// Инициализация списка всех документов с признаком "Заголовок".
        /// </summary>
        /// <param name="docTitleForSelect">Выбираемый документ с признаком "Заголовок". По умолчанию - null</param>
        /// <param name="filterPartition">Раздел для фильтрации. По умолчанию - null</param>
        public void LoadAllDocumentTitleList(UI_DocumentTitle docTitleForSelect = null, UI_Item<UI_Partition> filterPartition = null)
        {
            DocumentTitleList_Initialize(docTitleForSelect);

            _CurrentPartition = filterPartition;
            filter();
        }

        /// <summary>
        /// Инициализация списка всех документов с признаком "Заголовок".
        /// </summary>
        /// <param name="docTitle">Выбираемый документ с признаком "Заголовок". По умолчанию - null</param>
        private void DocumentTitleList_Initialize(UI_DocumentTitle docTitle = null)
        {
            // With no explicit heading to select, the previously current heading is kept so a
            // reload does not lose the user's place.
            if (docTitle == null && DocumentTitleList != null) docTitle = DocumentTitleList.CurrentItem as UI_DocumentTitle;

            var collection = new DocumentTitleService().GetAllOfType(_docType);
            if (collection == null)
            {
                DocumentTitleList = null;
                DocumentTitleList_CurrentChanged(this, EventArgs.Empty);
                return;
            }

            // A new view is built on every reload, so the CurrentChanged handler is attached to
            // the new instance each time; the filter must be reapplied afterwards because it is
            // not carried over.
            DocumentTitleList = new ListCollectionView(collection);
            DocumentTitleList.CurrentChanged += DocumentTitleList_CurrentChanged;
            DocumentTitleList.Refresh();
            // MoveCurrentTo with null or a heading not in the new collection leaves no current
            // item, which disables Edit, Delete and Open Forms.
            DocumentTitleList.MoveCurrentTo(docTitle);
        }

        /// <summary>
        /// Выбрать документ с заголовком, к которому присоединен документ.
        /// </summary>
        /// <param name="doc">Документ.</param>
        public void SelectDocumentTitle(UI_Document doc)
        {
            if (doc == null || DocumentTitleList == null) return;

            // Relies on the service returning a List; a null heading from FirstOrDefault clears
            // the selection.
            var docTitle = (DocumentTitleList.SourceCollection as List<UI_DocumentTitle>).Where(i => i.Id == doc.IdDocumentTitle).FirstOrDefault();
            DocumentTitleList.MoveCurrentTo(docTitle);
        }


        /// <summary>
        /// Фильтрация списка документов с признаком "Заголовок" по разделу.
        /// </summary>
        /// <param name="partition">Раздел.</param>
        public void FilterDocumentTitleListForPartition(UI_Item<UI_Partition> partition)
        {
            _CurrentPartition = partition;
            filter();
        }

        /// <summary>
        /// Фильтрация списка документов с признаком "Заголовок" по условиям поиска.
        /// </summary>
        public void FilterDocumentTitleListOnSearchCondition()
        {
            filter();
        }


        private void filter()
        {
            if (DocumentTitleList == null) return;
            // Assigning a new predicate makes the view re-run it over every item, so this also
            // serves as a refresh after the section or search conditions change.
            DocumentTitleList.Filter = new Predicate<object>(isInFilter);
        }


        private bool isInFilter(object obj)
        {
            var item = obj as UI_DocumentTitle;
            if (item == null) return false;

            // Only a Class section item restricts by section; any other item type, such as All,
            // shows headings of every section.
            if (_CurrentPartition != null && _CurrentPartition.Type == UI_TypeItem.Class && item.IdPartition != _CurrentPartition.ItemObject.Id) return false;

            if (_SearchCondition != null && _SearchCondition.IsNotEmpty)
            {
                if (!String.IsNullOrWhiteSpace(_SearchCondition.Number) && item.FullNumber.IndexOf(_SearchCondition.Number, StringComparison.OrdinalIgnoreCase) < 0) return false;
                // A heading without a form number never matches a non-empty form number condition.
                if (!String.IsNullOrWhiteSpace(_SearchCondition.FormNumber) && (String.IsNullOrWhiteSpace(item.FormNumber) || item.FormNumber.IndexOf(_SearchCondition.FormNumber, StringComparison.OrdinalIgnoreCase) < 0)) return false;
                // The name matches if it is found in either the Russian or the English name.
                if (!String.IsNullOrWhiteSpace(_SearchCondition.Name) && item.Name_rus.IndexOf(_SearchCondition.Name, StringComparison.OrdinalIgnoreCase) < 0
                    && item.Name_en.IndexOf(_SearchCondition.Name, StringComparison.OrdinalIgnoreCase) < 0) return false;
            }

            return true;
        }


        /// <summary>
        /// Обработчик события "Изменение объекта в списке документов с признаком "Заголовок".
        /// </summary>
        void DocumentTitleList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            OpenCompanyDocumentFormsCommand.RaiseCanExecuteChanged();

            // Any change of the current heading drops an edit in progress.
            ModifyDocumentTitleVM.Deinitialize();
        }

        /// <summary>
        /// Обработчик события "Save New Document Title".
        /// </summary>
        private void AfterModifyDocumentTitle(UI_DocumentTitle docTitle)
        {
            // Reloads with the saved heading selected, then clears the search so the saved heading
            // is not hidden by the old search text.
            DocumentTitleList_Initialize(docTitle);
            _SearchCondition.Clear();

            // If the saved heading lies in a section other than the one shown, the panel switches
            // to All so the heading stays visible; with no section set the list shows all already.
            if (_CurrentPartition != null && _CurrentPartition.Type == UI_TypeItem.Class && docTitle.IdPartition != _CurrentPartition.ItemObject.Id)
                if (_setCurrentPartitionItem != null)
                {
                    _setCurrentPartitionItem(new UI_Item<UI_Partition>(UI_TypeItem.All, null));
                    ModifyDocumentTitleVM.SetDefaultPartition(null);
                }

            filter();
        }

        /// <summary>
        /// Обработчик события "Add New Document Title".
        /// </summary>
        private void OnAddNew()
        {
            // The current section becomes the default section of the new heading; with no section
            // set, as with All, there is none.
            ModifyDocumentTitleVM.Initialize_ActionAdd(_CurrentPartition?.ItemObject);
        }

        /// <summary>
        /// Обработчик события "Edit Document Title".
        /// </summary>
        private void OnEdit()
        {
            ModifyDocumentTitleVM.Initialize_ActionEdit(DocumentTitleList.CurrentItem as UI_DocumentTitle);
        }

        /// <summary>
        /// Обработчик события "Delete Document Title".
        /// </summary>
        private void OnDelete()
        {
            // Deleting a vessel document heading in the company module affects all vessels, so a
            // stronger confirmation is shown.
            if (_docType == TypeDocumentation.VesselDocuments && AppManager.CommonInfo.Module_IsTypeCompany)
            {
                if (MsgConfirm.Show(Resources.Properties.ResourcesReplaced.mConfirmDelDocumentsAtAllVessels) == System.Windows.MessageBoxResult.No) return;
            }
            else
            {
                if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelDocument) == System.Windows.MessageBoxResult.No) return;
            }
            
            var progressForm = new ProgressForm();
            progressForm.Show();

            // The list is reloaded only on a successful delete; the progress form is closed either
            // way unless the service throws.
            if (new DocumentTitleService().Delete(DocumentTitleList.CurrentItem as UI_DocumentTitle))
            {
                DocumentTitleList_Initialize(null);
                filter();
            }
            
            progressForm.Close();
        }

        private void OnOpenCompanyDocumentForms()
        {
            ViewCreator.ManageCompanyDocumentFormListView_Show(DocumentTitleList.CurrentItem as UI_DocumentTitle);
        }
    }
}
