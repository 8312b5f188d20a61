/*
 * Coordinates a section list, a document-heading list and a document list, plus a vessel choice,
 * for one documentation type. The mode flag decides which of the two lists the current section and
 * the search condition act on. Both child view models share one search-condition object, so the
 * view edits it once and either list's filter reads it. Search remembers the last applied
 * condition and skips repeats. That memory is dropped whenever the heading list is replaced, so
 * the next search applies again.
 */
using BaseLib;
using DMSModule.ViewModels.DMS.DocumentTitle;
using DMSModule.ViewModels.DMS.Document;
using DMSModule.ViewModels.Services.DMS;
using ImportExport.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using Shared;
using Shared.Vessels;
using System;
using System.ComponentModel;
using System.Windows.Data;

namespace DMSModule.ViewModels.DMS.DocumentManagement
{
    internal class DocsAndDocTitlesPanelViewModel : NotificationObject
    {
        /// <summary>
        /// Backing field of IsConstructorMode; writing it directly skips the list reload that the
        /// property setter triggers.
        /// </summary>
        public bool _IsConstructorMode;
        private VesselChoiceViewModel _VesselChoiceVM;

        private DocumentTitlesViewModel _DocumentTitlesVM;
        private DocumentsViewModel _DocumentsVM;
        private LastIEPackageForCurrentShipViewModel _LastIEPackageForCurrentShipVM;

        private ICollectionView _PartitionList;
        private bool _IsShowNonActiveDocuments;
        private DocumentSearchConditionViewModel _CurrentSearchConditionVM;
        private Func<DateTime?> _GetCheckDateFunc;
        private bool _UseLastExportDate;

        public DelegateCommand OpenPartitionsCommand { get; private set; }

        public DelegateCommand PrintDocListCommand { get; private set; }

        public DelegateCommand SearchCommand { get; private set; }


        public TypeDocumentation TypeDocumentation { get; set; }


        /// <summary>
        /// True shows the heading list (constructor mode), false shows the document list; the value
        /// picks which list gets section filtering, searching and reloading.
        /// </summary>
        public bool IsConstructorMode
        {
            get { return _IsConstructorMode; }
            set
            {
                // The value is stored before OnModeChange runs, because the reload reads
                // IsConstructorMode to choose which list to load.
                _IsConstructorMode = value;
                OnModeChange();
                RaisePropertyChanged(() => IsConstructorMode);
            }
        }

        /// <summary>
        /// Constructor mode is offered only when the module is not running as a ship.
        /// </summary>
        public bool CanUseConstructorMode { get { return !AppManager.CommonInfo.Module_IsShip; } }


        /// <summary>
        /// True only for vessel documents in a company-type module.
        /// </summary>
        public bool CanManageDocsOfAllVessels { get { return TypeDocumentation == TypeDocumentation.VesselDocuments && AppManager.CommonInfo.Module_IsTypeCompany; } }


        public VesselChoiceViewModel VesselChoiceVM
        {
            get { return _VesselChoiceVM; }
            private set
            {
                _VesselChoiceVM = value;
                RaisePropertyChanged(() => VesselChoiceVM);
            }
        }

        public DocumentTitlesViewModel DocumentTitlesVM
        {
            get { return _DocumentTitlesVM; }
            set
            {
                _DocumentTitlesVM = value;
                RaisePropertyChanged(() => DocumentTitlesVM);
            }
        }

        public DocumentsViewModel DocumentsVM
        {
            get { return _DocumentsVM; }
            set
            {
                _DocumentsVM = value;
                RaisePropertyChanged(() => DocumentsVM);
            }
        }

        public LastIEPackageForCurrentShipViewModel LastIEPackageForCurrentShipVM
        {
            get { return _LastIEPackageForCurrentShipVM; }
            private set
            {
                _LastIEPackageForCurrentShipVM = value;
                RaisePropertyChanged(() => LastIEPackageForCurrentShipVM);
            }
        }

        public ICollectionView PartitionList
        {
            get { return _PartitionList; }
            private set
            {
                _PartitionList = value;
                RaisePropertyChanged(() => PartitionList);
            }
        }

        public bool IsShowNonActiveDocuments
        {
            get { return _IsShowNonActiveDocuments; }
            set
            {
                _IsShowNonActiveDocuments = value;
                OnIsShowNonActiveDocumentsPropertyChanged();
                RaisePropertyChanged(() => IsShowNonActiveDocuments);
            }
        }

        public DocumentSearchConditionViewModel CurrentSearchConditionVM
        {
            get { return _CurrentSearchConditionVM; }
            set
            {
                _CurrentSearchConditionVM = value;
                RaisePropertyChanged(() => CurrentSearchConditionVM);
            }
        }
        /// <summary>
        /// Snapshot of the condition last applied by Search; null means nothing has been applied to
        /// the current heading list, so the next Search always filters.
        /// </summary>
        private DocumentSearchConditionViewModel ActualSearchConditionVM { get; set; }

        public DocsAndDocTitlesPanelViewModel(bool isConstructorMode, TypeDocumentation type, Func<DateTime?> getCheckDateFunc,
            bool useLastExportDate, LastIEPackageForCurrentShipViewModel lastIEPackageForCurrentShipVM)
        {
            // The setter runs here before the child view models exist, so OnModeChange finds them
            // null and does nothing; the explicit initialisation below does the first load.
            IsConstructorMode = isConstructorMode;
            TypeDocumentation = type;
            _GetCheckDateFunc = getCheckDateFunc;
            _UseLastExportDate = useLastExportDate;
            LastIEPackageForCurrentShipVM = lastIEPackageForCurrentShipVM;

            OpenPartitionsCommand = new DelegateCommand(OnOpenPartition);
            SearchCommand = new DelegateCommand(OnSearch);
            PrintDocListCommand = new DelegateCommand(PrintDocList);


            // Subscribing before Load means any ship change raised while loading reaches
            // OnCurrentShipChanged, which ignores it while DocumentsVM is still null.
            VesselChoiceVM = new VesselChoiceViewModel(true, false);
            VesselChoiceVM.CurrentShip_Change += OnCurrentShipChanged;
            VesselChoiceVM.Load();

            // This single instance is handed to both child view models, so a change made in the
            // view is seen by both filters.
            CurrentSearchConditionVM = new DocumentSearchConditionViewModel();

            // SelectPartitionItem is passed as a callback so the heading list can switch the
            // panel's section; it does this after a save, to All.
            DocumentTitlesVM = new DocumentTitlesViewModel(TypeDocumentation, SelectPartitionItem, CurrentSearchConditionVM);
            // A new heading list has no filter from an earlier search, so the snapshot is cleared
            // and an unchanged condition is still applied on the next Search.
            DocumentTitlesVM.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(DocumentTitlesViewModel.DocumentTitleList))
                    ActualSearchConditionVM = null;
            };
            DocumentsVM = new DocumentsViewModel(TypeDocumentation, CurrentSearchConditionVM, _GetCheckDateFunc);

            // The lists are loaded while PartitionList is still null, so they start with no
            // section; PartitionList_Initialize then applies the current section to the active
            // list.
            DocumentsTitleOrDocuments_Initialize();
            PartitionList_Initialize();
        }


        /// <summary>
        /// Инициализация списка разделов в зависимости от типа документов.
        /// </summary>
        /// <param name="partitionSelect">Выбираемый раздел. По умолчанию - null</param>
        private void PartitionList_Initialize(UI.DMS.UI_Partition partitionSelect = null)
        {
            // The previous current section is kept across the reload; an explicit partitionSelect
            // overrides it.
            global::UI.UI_Item<UI.DMS.UI_Partition> partition = null;
            if (partitionSelect == null && PartitionList != null) partition = PartitionList.CurrentItem as global::UI.UI_Item<UI.DMS.UI_Partition>;
            if (partitionSelect != null) partition = new global::UI.UI_Item<UI.DMS.UI_Partition>(partitionSelect);

            // A new view is built from the service each time, so sections added or removed in the
            // sections dialog appear.
            PartitionList = new ListCollectionView(new PartitionService().GetByDocumentType_Items(TypeDocumentation));
            PartitionList.CurrentChanged += PartitionList_CurrentChanged;
            PartitionList.Refresh();

            // SelectPartitionItem returns at once for null, so in that case the section the new
            // view made current is applied as the filter here.
            if (partition == null) OnCurrentPartitionChanged();
            else SelectPartitionItem(partition);
        }

        private void SelectPartitionItem(global::UI.UI_Item<UI.DMS.UI_Partition> item)
        {
            if (item == null) return;
            // Items are matched by equality; if the item is not in the new view, the first section
            // becomes current instead, and the change event then filters the active list.
            if (!PartitionList.MoveCurrentTo(item)) PartitionList.MoveCurrentToFirst();
        }


        /// <summary>
        /// Обработчик события "Изменился текущий раздел".
        /// </summary>
        private void PartitionList_CurrentChanged(object sender, EventArgs e)
        {
            OnCurrentPartitionChanged();
        }


        /// <summary>
        /// Обработчик события "Изменение текущего судна".
        /// </summary>
        public void OnCurrentShipChanged()
        {
            // The argument-free handler reads the ship from Module.CurrentShip rather than from
            // the event.
            if (DocumentsVM != null) DocumentsVM.ReloadForShip(Module.CurrentShip);
        }

        /// <summary>
        /// Обработчик события "Изменение признака "Отображать недействующие документы" в представлениz документов".
        /// </summary>
        public void OnIsShowNonActiveDocumentsPropertyChanged()
        {
            if (DocumentsVM != null) DocumentsVM.FilterDocumentListByActivity(IsShowNonActiveDocuments);
        }

        /// <summary>
        /// Обработчик события "Change Current Working Mode".
        /// </summary>
        private void OnModeChange()
        {
            // Needed because the setter first runs in the constructor, before both child view
            // models exist.
            if (DocumentTitlesVM != null && DocumentsVM != null) DocumentsTitleOrDocuments_Initialize();
        }

        /// <summary>
        /// Обработчик события "Изменение текущего раздела".
        /// </summary>
        private void OnCurrentPartitionChanged()
        {
            // With no current section nothing is filtered, and the active list keeps its previous
            // filter.
            if (PartitionList == null || PartitionList.CurrentItem == null) return;

            // Only the list matching the mode is filtered; the other keeps its old section until
            // it is initialised again.
            if (IsConstructorMode) DocumentTitlesVM.FilterDocumentTitleListForPartition(PartitionList.CurrentItem as global::UI.UI_Item<UI.DMS.UI_Partition>);
            else DocumentsVM.FilterDocumentListForPartition(PartitionList.CurrentItem as global::UI.UI_Item<UI.DMS.UI_Partition>);
        }

        /// <summary>
        /// Инициализация списка Документов или списка Документов с признаком "Заголовок". Выбор документа.
        /// </summary>
        private void DocumentsTitleOrDocuments_Initialize()
        {
            // On a mode switch, the newly active list is loaded for the current section, and the
            // item matching the other list's selection is selected: the heading of the selected
            // document, or a document of the selected heading.
            if (IsConstructorMode)
            {
                DocumentTitlesVM.LoadAllDocumentTitleList(null, PartitionList != null ? PartitionList.CurrentItem as global::UI.UI_Item<UI.DMS.UI_Partition> : null);
                DocumentTitlesVM.SelectDocumentTitle(DocumentsVM.SelectedDocItem);
            }
            else
            {
                // A ship is passed only for vessel documents; company documents load with null.
                DocumentsVM.LoadFullData(TypeDocumentation == TypeDocumentation.VesselDocuments ? Module.CurrentShip : null, PartitionList != null ? PartitionList.CurrentItem as global::UI.UI_Item<UI.DMS.UI_Partition> : null);
                DocumentsVM.SelectDocument(DocumentTitlesVM.SelectedDocTitleItem);
            }
        }


        private void Search()
        {
            // If the condition equals the snapshot, that filter is already in place and the list
            // is not filtered again.
            if (ActualSearchConditionVM != null && CurrentSearchConditionVM.Equals(ActualSearchConditionVM)) return;

            if (IsConstructorMode) DocumentTitlesVM.FilterDocumentTitleListOnSearchCondition();
            else DocumentsVM.FilterDocumentListOnSearchCondition();

            // A new instance is stored instead of the shared one, so the comparison above has a
            // separate object to compare against.
            ActualSearchConditionVM = new DocumentSearchConditionViewModel(CurrentSearchConditionVM, null);
        }


        /// <summary>
        /// Обработчик события "Manage BJ Document Partition".
        /// </summary>
        private void OnOpenPartition()
        {
            // For any other type no dialog opens, but the lists below are still reloaded.
            switch (TypeDocumentation)
            {
                case TypeDocumentation.VesselDocuments:
                    {
                        ViewCreator.PartitionsView_ForVesselDocuments_Show();
                        break;
                    }
                case TypeDocumentation.CompanyDocuments:
                    {
                        ViewCreator.PartitionsView_ForCompanyDocuments_Show();
                        break;
                    }
            }

            // Sections may have been changed in the dialog, so the section list is rebuilt first,
            // keeping the current section, and then the active list is reloaded with it.
            PartitionList_Initialize();
            DocumentsTitleOrDocuments_Initialize();
        }

        private void OnSearch()
        {
            Search();
        }

        private void PrintDocList()
        {
            // The report form gets the same check-date function and export-date flag as the
            // document list, and is shown modally.
            var docListsHelper = new DMSModule.Reports.ReportDocListForm(TypeDocumentation, _GetCheckDateFunc, _UseLastExportDate);
            docListsHelper.ShowDialog();
        }
    }
}
