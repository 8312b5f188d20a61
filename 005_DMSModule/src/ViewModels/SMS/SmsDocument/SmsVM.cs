/*
 * Runs the SMS document screen. SmsViewModel owns the partition list and the search fields.
 * SmsDocumentsViewModel owns the document list and its commands. SmsVisibleDocViewModel edits the
 * set of ships a document is hidden from. SmsViewModel hands its SelectPartitionItem method and
 * its CurrentSearchConditionVM object to the document VM, so both share one search-condition
 * instance and the document VM can move the partition selection. A partition change and a search
 * both end in filter(), whose predicate reads the stored partition and the shared search fields
 * each time the view evaluates it.
 */
using BaseLib;
using DBServices.DMS;
using DBServices.UsualEntity;
using DMSModule.UI.SMS;
using DMSModule.ViewModels.Services.SMS;
using DMSModule.Views.SMS;
using MVVMHelper.WindowExtension;
using Shared.UI.Vessel;
using Shared.ViewModels.Services.Vessel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using UI;
using UIMessager.Services.Message;

namespace DMSModule.ViewModels.SMS.SmsDocument
{
    /// <summary>
    /// VM для окна со списком СМС документов
    /// </summary>
    class SmsDocumentsViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        /// <summary>
        /// Backing field of IsConstructorMode. SmsDocumentList_Initialize reads it on every load,
        /// so a new value only takes effect at the next reload.
        /// </summary>
        public bool _IsConstructorMode;
        private ListCollectionView _SmsDocumentList;
        /// <summary>
        /// Partition item the filter tests against. Null, or an item whose Type is not Class, lets
        /// documents of every partition through. It is set by LoadAllSmsDocumentList and
        /// FilterDocumentListForPartition.
        /// </summary>
        private UI_Item<UI_SmsPartition> _CurrentPartition { get; set; }

        /// <summary>
        /// Created once in the constructor with AfterModifySmsDocument as its save callback. It
        /// gets Deinitialize on every change of current document.
        /// </summary>
        private ModifySmsDocumentViewModel _ModifySmsDocumentVM;

        /// <summary>
        /// The same instance SmsViewModel exposes as CurrentSearchConditionVM, so isInFilter sees
        /// the field values present when the view re-evaluates the filter.
        /// </summary>
        private SmsDocumentSearchConditionViewModel _SearchCondition { get; set; }

        #region Commands

        public Microsoft.Practices.Prism.Commands.DelegateCommand AddNewCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand EditCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand DeleteCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand EnterChangeCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand OpenFilesCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand VisibleCommand { get; private set; }
       
        #endregion

        #region Properties 

        /// <summary>
        /// Показывать все документы или же только действующие и только свои
        /// </summary>
        public bool IsConstructorMode
        {
            get { return _IsConstructorMode; }
            set 
            { 
                _IsConstructorMode = value;
                RaisePropertyChanged(() => IsConstructorMode);
            }
        }

        public ListCollectionView SmsDocumentList
        {
            get { return _SmsDocumentList; }
            private set
            {
                _SmsDocumentList = value;
                RaisePropertyChanged(() => SmsDocumentList);
            }
        }
     
        /// <summary>
        /// Можно ли работать с функциями для изменения списка документов
        /// </summary>
        public bool CanManage
        {
            // True only when Module_IsShip is false; SmsViewModel uses the same test for
            // CanUseConstructorMode.
            get { return !AppManager.CommonInfo.Module_IsShip; }
        }

        public bool IsVisible
        {
            // Unlike CanManage, this checks the module type: it is true only for the Company
            // module.
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }

        public ModifySmsDocumentViewModel ModifySmsDocumentVM
        {
            get { return _ModifySmsDocumentVM; }
            private set
            {
                _ModifySmsDocumentVM = value;
                RaisePropertyChanged(() => ModifySmsDocumentVM);
            }
        }

        #endregion

        #region Ctor
        
        public SmsDocumentsViewModel(SetCurrentPartitionItem setCurrentPartitionItem, SmsDocumentSearchConditionViewModel condition)
        {
            _setCurrentPartitionItem = setCurrentPartitionItem;
            _SearchCondition = condition;

            AddNewCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnAddNew);
            // Edit, delete, visibility and enter-change need a current document. These predicates
            // are re-queried only when SmsDocumentList_CurrentChanged raises CanExecuteChanged, so
            // every new list view must be wired to that handler.
            EditCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnEdit, () => SmsDocumentList != null && SmsDocumentList.CurrentItem != null);
            DeleteCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnDelete, () => SmsDocumentList != null && SmsDocumentList.CurrentItem != null);
            VisibleCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnVisible, () => SmsDocumentList != null && SmsDocumentList.CurrentItem != null);
            EnterChangeCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnEnterChange, () => SmsDocumentList != null && SmsDocumentList.CurrentItem != null);
            // OpenFiles additionally needs HasFiles on the current item cast to UI_SmsDocument.
            OpenFilesCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnOpenFiles, () => SmsDocumentList != null && SmsDocumentList.CurrentItem != null && (SmsDocumentList.CurrentItem as UI_SmsDocument).HasFiles);
           
            // The modify VM reports a saved document back through AfterModifySmsDocument, which
            // reloads the list and reselects that document.
            ModifySmsDocumentVM = new ModifySmsDocumentViewModel(AfterModifySmsDocument);
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Reloads from the service, keeping docForSelect (or else the previously current document)
        /// selected, and then replaces the partition filter with filterPartition. A null partition
        /// removes partition filtering. The filter is applied after the reload because the new view
        /// starts without one.
        /// </summary>
        public void LoadAllSmsDocumentList(UI_SmsDocument docForSelect = null, UI_Item<UI_SmsPartition> filterPartition = null)
        {
            SmsDocumentList_Initialize(docForSelect);
            _CurrentPartition = filterPartition;
            filter();
        }

        /// <summary>
        /// Reload that keeps the current document as the selection; used after a delete and as the
        /// callback of the enter-change view.
        /// </summary>
        private void Reload()
        {
            SmsDocumentList_Initialize(null);
            filter();
        }

        /// <summary>
        /// Builds a fresh view over the service result and makes doc current. With no doc, it keeps
        /// the document that was current in the old view.
        /// </summary>
        private void SmsDocumentList_Initialize(UI_SmsDocument doc = null)
        {
            // сохранение текущего
            if (doc == null && SmsDocumentList != null)
                doc = SmsDocumentList.CurrentItem as UI_SmsDocument;

            // In constructor mode GetAll receives false; otherwise it receives true.
            var docs = new SmsDocumentService().GetAll(!this.IsConstructorMode);
            
            // With no data there is no view to raise CurrentChanged. The handler is therefore
            // called directly, which re-queries the commands (all of them see no current item) and
            // deinitializes the modify VM.
            if (docs == null)
            {
                SmsDocumentList = null;
                SmsDocumentList_CurrentChanged(this, EventArgs.Empty);
                return;
            }

            // Setting the property raises change notification; SmsViewModel reacts by discarding
            // its last applied search snapshot.
            SmsDocumentList = new ListCollectionView(docs);
            SmsDocumentList.CurrentChanged += new EventHandler(SmsDocumentList_CurrentChanged);

            SmsDocumentList.Refresh();
            // When doc is null or is not found in the new list, MoveCurrentTo leaves the view
            // without a current item, and the edit-type commands become disabled.
            SmsDocumentList.MoveCurrentTo(doc);
        }

        /// <summary>
        /// Фильтрация списка на основе раздела
        /// </summary>
        public void FilterDocumentListForPartition(UI_Item<UI_SmsPartition> partition)
        {
            // Stores the partition and re-applies the filter; SmsViewModel calls this whenever its
            // current partition changes.
            _CurrentPartition = partition;
            filter();
        }
        /// <summary>
        /// Re-applies the filter so the current contents of the shared search condition take
        /// effect.
        /// </summary>
        public void FilterDocumentTitleListOnSearchCondition()
        {
            filter();
        }

        #endregion

        #region Filter

        /// <summary>
        /// Assigning Filter makes the view re-evaluate every item, so the predicate is reassigned
        /// each time even though isInFilter reads its inputs from fields. Without a view there is
        /// nothing to filter, and the next load calls this again.
        /// </summary>
        private void filter()
        {
            if (SmsDocumentList == null)
                return;

            SmsDocumentList.Filter = new Predicate<object>(isInFilter);
        }

        /// <summary>
        /// A document passes only if it is in the stored partition (checked only when that item's
        /// Type is Class) and, when the search condition is not empty, matches each non-blank
        /// search field.
        /// </summary>
        private bool isInFilter(object obj)
        {
            var doc = obj as UI_SmsDocument;

            if (doc == null)
                return false;

            // фильтр на раздел
            if (_CurrentPartition != null && _CurrentPartition.Type == UI_TypeItem.Class && doc.IdSmsPartition != _CurrentPartition.ItemObject.Id)
                return false;

            if (_SearchCondition != null && _SearchCondition.IsNotEmpty)
            {
                // Number is a case-insensitive substring test on FullNumber: Number "ab" keeps a
                // document whose FullNumber is "SMS-AB-01".
                if (!string.IsNullOrWhiteSpace(_SearchCondition.Number) && doc.FullNumber.IndexOf(_SearchCondition.Number, StringComparison.OrdinalIgnoreCase) < 0)
                    return false;

                // Name matches if it occurs, ignoring case, in either Name_rus or Name_en. The
                // document is dropped only when both miss.
                if (!string.IsNullOrWhiteSpace(_SearchCondition.Name) && doc.Name_rus.IndexOf(_SearchCondition.Name, StringComparison.OrdinalIgnoreCase) < 0 && doc.Name_en.IndexOf(_SearchCondition.Name, StringComparison.OrdinalIgnoreCase) < 0)
                    return false;
            }

            return true;
        }

        #endregion

        #endregion

        #region Events

        /// <summary>
        /// Runs on every change of current document and once by hand when the list becomes null.
        /// Besides re-querying the five commands, it calls Deinitialize on the modify VM each time
        /// the selection changes.
        /// </summary>
        private void SmsDocumentList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            EnterChangeCommand.RaiseCanExecuteChanged();
            OpenFilesCommand.RaiseCanExecuteChanged();
            VisibleCommand.RaiseCanExecuteChanged();
           

            ModifySmsDocumentVM.Deinitialize();
        }

        /// <summary>
        /// Save callback of the modify VM. It reloads with the saved document selected, clears the
        /// shared search condition, and then checks whether the partition filter would hide the
        /// document.
        /// </summary>
        private void AfterModifySmsDocument(UI_SmsDocument doc)
        {
            SmsDocumentList_Initialize(doc);

            _SearchCondition.Clear();

            // If the document now belongs to another section, the partition selection is reset to
            // All and the form's default partition is cleared. Otherwise the partition
            // filter would hide the document.
            if (_CurrentPartition != null && _CurrentPartition.Type == UI_TypeItem.Class && doc.IdSmsPartition != _CurrentPartition.ItemObject.Id)
                if (_setCurrentPartitionItem != null)
                {
                    _setCurrentPartitionItem(new UI_Item<UI_SmsPartition>(UI_TypeItem.All, null));
                    ModifySmsDocumentVM.SetDefaultPartition(null);
                }

            // Re-applies the filter after the search condition was cleared. When the partition was
            // reset, the partition-change path may already have filtered once, and this repeats
            // it.
            filter();
        }

        /// <summary>
        /// Assigned from the constructor argument. SmsViewModel passes its SelectPartitionItem,
        /// which moves the partition list to the given item or to its first entry.
        /// </summary>
        private event SetCurrentPartitionItem _setCurrentPartitionItem;
        public delegate void SetCurrentPartitionItem(UI_Item<UI_SmsPartition> item);

        #endregion

        #region Command Executes

        private void OnAddNew()
        {
            // Passes the selected partition as the default for the new document. It is null when
            // no partition is stored or the item carries no object, as with the All item built in
            // AfterModifySmsDocument.
            ModifySmsDocumentVM.Initialize_ActionAdd(_CurrentPartition?.ItemObject);            
        }

        private void OnEdit()
        {
            ModifySmsDocumentVM.Initialize_ActionEdit(SmsDocumentList.CurrentItem as UI_SmsDocument);
        }

        private void OnDelete()
        {
            // Only the answer No cancels; any other result goes on to delete.
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelDocument) == MessageBoxResult.No)
                return;

            // The progress form stays shown while the service deletes. The list is reloaded only
            // when Delete returns true.
            var pb = new UIMessager.Forms.ProgressForm();
            pb.Show();

            if (new SmsDocumentService().Delete(SmsDocumentList.CurrentItem as UI_SmsDocument))
                Reload();            

            pb.Close();
        }

        private void OnEnterChange()
        {
            // The enter-change view receives Reload as its callback, so the list is refreshed with
            // the current document kept.
            ViewCreator.EnterChangeForSmsDocumentView_Show(SmsDocumentList.CurrentItem as UI_SmsDocument, Reload);
        }

        private void OnOpenFiles()
        {
            ViewCreator.ViewSmsDocumentFileListView_Show(SmsDocumentList.CurrentItem as UI_SmsDocument);
        }

        private void OnVisible()
        {
            ViewCreator.SmsVisibleDocView_Show(SmsDocumentList.CurrentItem as UI_SmsDocument);            
        }
        #endregion       
    }

    /// <summary>
    /// VM для окна со всем функционалом
    /// </summary>
    class SmsViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        private SmsDocumentsViewModel _SmsDocumentsVM;
        private ICollectionView _SmsPartitionList;
        /// <summary>
        /// Bound search fields; the document VM holds the same object and reads it while filtering.
        /// </summary>
        private SmsDocumentSearchConditionViewModel _CurrentSearchConditionVM;

        #region Property.Commands
        public Microsoft.Practices.Prism.Commands.DelegateCommand OpenPartitionsCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand SearchCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand OpenReportChangeDocumentCommand { get; private set; }
        #endregion

        #region Property Area
        /// <summary>
        /// Режим "Все документы (конструктор)"
        /// </summary>
        public bool IsConstructorMode
        {
            // False while there is no document VM.
            get { return SmsDocumentsVM?.IsConstructorMode ?? false; }
            set
            {
                // Without a document VM the setter does nothing. Otherwise it stores the mode and
                // reloads the documents, even when the value is unchanged.
                if (SmsDocumentsVM != null) 
                {
                    SmsDocumentsVM.IsConstructorMode = value;
                    OnModeChange();
                    RaisePropertyChanged(() => IsConstructorMode);
                }
            }
        }
        public bool CanUseConstructorMode { get { return !AppManager.CommonInfo.Module_IsShip; } }
     
        public SmsDocumentsViewModel SmsDocumentsVM
        {
            get { return _SmsDocumentsVM; }
            set 
            { 
                _SmsDocumentsVM = value;
                RaisePropertyChanged(() => SmsDocumentsVM);
            }
        }

        public ICollectionView SmsPartitionList
        {
            get { return _SmsPartitionList; }
            private set 
            { 
                _SmsPartitionList = value;
                RaisePropertyChanged(() => SmsPartitionList);
            }
        }

        public SmsDocumentSearchConditionViewModel CurrentSearchConditionVM
        {
            get { return _CurrentSearchConditionVM; }
            set
            {
                _CurrentSearchConditionVM = value;
                RaisePropertyChanged(() => CurrentSearchConditionVM);
            }
        }

        /// <summary>
        /// Copy of the search condition as last applied by Search; null means the next search must
        /// run. It is reset whenever the document VM replaces its list, so a search after a reload
        /// is never skipped.
        /// </summary>
        private SmsDocumentSearchConditionViewModel ActualSearchConditionVM { get; set; }
        #endregion
       
        #region Ctor 
      
        public SmsViewModel(bool isConstructorMode = false)
        {
            // The search condition and the document VM must exist before IsConstructorMode is set.
            // Otherwise the setter does nothing and no documents are loaded.
            CurrentSearchConditionVM = new SmsDocumentSearchConditionViewModel();
            SmsDocumentsVM = new SmsDocumentsViewModel(SelectPartitionItem, CurrentSearchConditionVM);
            SmsDocumentsVM.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(SmsDocumentsViewModel.SmsDocumentList))
                    ActualSearchConditionVM = null;
            };

            // Loads the documents immediately. SmsPartitionList is still null here, so this load
            // has no partition filter until PartitionList_Initialize applies the current
            // partition.
            IsConstructorMode = isConstructorMode;

            OpenPartitionsCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnOpenPartition);
            SearchCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnSearch);
            OpenReportChangeDocumentCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnOpenReportChangeDocument);

            PartitionList_Initialize(null);
        }      

        #endregion

        #region Method

        /// <summary>
        /// Rebuilds the partition view and reselects partitionSelect, or the previously current
        /// item when no argument is given. The document list is then filtered by the resulting
        /// partition.
        /// </summary>
        private void PartitionList_Initialize(UI_SmsPartition partitionSelect = null)
        {
            UI_Item<UI_SmsPartition> select = null;

            if (partitionSelect == null && SmsPartitionList != null)
                select = SmsPartitionList.CurrentItem as UI_Item<UI_SmsPartition>;

            if (partitionSelect != null)
                select = new UI_Item<UI_SmsPartition>(partitionSelect);

            // A new ListCollectionView over a non-empty list starts with its first item current.
            SmsPartitionList = new ListCollectionView(new SmsPartitionService().GetAll_Items());
            SmsPartitionList.CurrentChanged += new EventHandler(PartitionList_CurrentChanged);
            SmsPartitionList.Refresh();

            // SelectPartitionItem returns at once for null, so in that case the section the new
            // view made current is applied as the filter here.
            if (select == null)
                OnCurrentPartitionChanged();
            else
                SelectPartitionItem(select);
        }

        /// <summary>
        /// Also handed to the document VM as its SetCurrentPartitionItem delegate. When item is not
        /// in the list, the first entry becomes current. A move that changes the current item
        /// raises CurrentChanged, which refilters the documents.
        /// </summary>
        private void SelectPartitionItem(UI_Item<UI_SmsPartition> item)
        {
            if (item == null)
                return;

            if (!SmsPartitionList.MoveCurrentTo(item))
                SmsPartitionList.MoveCurrentToFirst();
        }

        private void PartitionList_CurrentChanged(object sender, EventArgs e)
        {
            OnCurrentPartitionChanged();
        }

        /// <summary>
        /// Ignored while there is no list or no current item. A current item of another type casts
        /// to null, which clears partition filtering.
        /// </summary>
        private void OnCurrentPartitionChanged()
        {
            if (SmsPartitionList == null || SmsPartitionList.CurrentItem == null)
                return;

            SmsDocumentsVM.FilterDocumentListForPartition(SmsPartitionList.CurrentItem as UI_Item<UI_SmsPartition>);
        }

        private void OnModeChange()
        {
            // Reloads for the new mode, keeping the partition currently chosen.
            SmsDocumentsVM.LoadAllSmsDocumentList(null, SmsPartitionList != null ? SmsPartitionList.CurrentItem as UI_Item<UI_SmsPartition> : null);
        }

        /// <summary>
        /// Skips refiltering when Equals reports the fields unchanged since the last snapshot, so
        /// pressing Search twice without edits filters once. After filtering, a copy of the current
        /// fields becomes the new snapshot.
        /// </summary>
        private void Search()
        {
            if (ActualSearchConditionVM != null && CurrentSearchConditionVM.Equals(ActualSearchConditionVM))
                return;

            SmsDocumentsVM.FilterDocumentTitleListOnSearchCondition();            
            ActualSearchConditionVM = new SmsDocumentSearchConditionViewModel(CurrentSearchConditionVM, null);
        }
        #endregion

        #region Command Execute
        private void OnOpenPartition()
        {
            // Once SmsPartitionsView_Show returns, both lists are rebuilt so partition changes
            // show up. The previous partition selection is kept where it still matches.
            ViewCreator.SmsPartitionsView_Show();

            PartitionList_Initialize(null);
            SmsDocumentsVM.LoadAllSmsDocumentList(null, SmsPartitionList != null ? SmsPartitionList.CurrentItem as UI_Item<UI_SmsPartition> : null);
        }

        private void OnSearch()
        {
            Search();
        }

        private void OnOpenReportChangeDocument()
        {
            var rep = new Reports.ReportChangeDocumentForm();
            // Modal report window; nothing on this screen is refreshed afterwards.
            rep.ShowDialog();
        }

        #endregion
    }

    /// <summary>
    /// Edits which ships a document is hidden from. The previously hidden ships are loaded and
    /// handed to the vessel selector, the group and type lists forward their choices to it, and
    /// Save writes the difference.
    /// </summary>
    class SmsVisibleDocViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        private ICollectionView _GroupList; //1 грузим группы
        private ICollectionView _TypeList;  //2 грузим типы по выбранной группе
        /// <summary>
        /// Set true by Save and Cancel to ask the view to close.
        /// </summary>
        private bool _IsCloseView;
        public Microsoft.Practices.Prism.Commands.DelegateCommand SaveCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand CancelCommand { get; private set; }
        public SelectVesselViewModel SelectVesselViewModelVM { get; private set; }//Вкладка Выбрать суда
        public ICollectionView GroupList
        {
            get { return _GroupList; }
            private set
            {
                _GroupList = value;
                RaisePropertyChanged(() => GroupList);
            }
        }
        public ICollectionView TypeList
        {
            get { return _TypeList; }
            private set
            {
                _TypeList = value;
                RaisePropertyChanged(() => TypeList);
            }
        }
        public bool IsCloseView
        {
            get { return _IsCloseView; }
            set
            {
                _IsCloseView = value;
                RaisePropertyChanged(() => IsCloseView);
            }
        }
        public ClosingWindowEventHandler OnClosingWindow { get; private set; }
        public UI_SmsDocument Document { get; set; }
        /// <summary>
        /// Ships hidden from the document before editing; Save compares the checked ships against
        /// this list by Id.
        /// </summary>
        public List<Ship> ShipListNotVisibleOld { get; set; }

        /// <summary>
        /// The group and type lists are built before SelectVesselViewModelVM exists. This works
        /// because, with a null argument, neither list moves its current item. Their CurrentChanged
        /// handlers, which call into the selector, therefore do not run yet.
        /// </summary>
        public SmsVisibleDocViewModel(UI_SmsDocument doc)
        {
            this.Document = doc;
            InitializeVM();
            ShipGroupList_Initialize(null);//грузим элементы ComboBox Group
            ShipTypeList_Initialize(null);//грузим тип
            this.ShipListNotVisibleOld = new SmsDocumentService().GetShipsByDocumentNotVisible(this.Document);//Невидимы суда до применения изменений
            SelectVesselViewModelVM = new SelectVesselViewModel(this.ShipListNotVisibleOld);//прокидываем в SelectVesselViewModel даныне суда которые были невидимы
            OnClosingWindow += _OnClosingWindow;
        }

        #region Initialize

        private void InitializeVM()
        {
            SaveCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnSave_Executed);
            CancelCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnCancelCommand_Executed);
        }

        /// <summary>
        /// Keeps the previous current group unless a group is passed, and falls back to the first
        /// entry when the wanted group is missing.
        /// </summary>
        private void ShipGroupList_Initialize(UI_ShipGroup groupSelect = null)
        {
            UI_Item<UI_ShipGroup> select = null;

            if (groupSelect == null && GroupList != null)
                select = GroupList.CurrentItem as UI_Item<UI_ShipGroup>;

            if (groupSelect != null)
                select = new UI_Item<UI_ShipGroup>(groupSelect);

            var loList = new ShipGroupService().GetAll_Items_WithAllItem();//  данные из бд

            GroupList = new ListCollectionView(loList);
            GroupList.CurrentChanged += new EventHandler(ShipGroupList_CurrentChanged);

            SelectGroupItem(select);
        }

        private void SelectGroupItem(UI_Item<UI_ShipGroup> item)
        {
            if (item == null)
                return;

            if (!GroupList.MoveCurrentTo(item))
                GroupList.MoveCurrentToFirst();
        }

        /// <summary>
        /// Forwards each group choice to the vessel selector.
        /// </summary>
        private void ShipGroupList_CurrentChanged(object sender, EventArgs e)//срабатывает при смене в ComboBox Group
        {
            SelectVesselViewModelVM.OnCurrentShipGroupChanged(GroupList.CurrentItem as UI_Item<UI_ShipGroup>);
        }

        /// <summary>
        /// Same rebuild-and-reselect steps as ShipGroupList_Initialize, for ship types.
        /// </summary>
        private void ShipTypeList_Initialize(UI_ShipType typeSelect = null)
        {
            UI_Item<UI_ShipType> select = null;

            if (typeSelect == null && TypeList != null)
                select = TypeList.CurrentItem as UI_Item<UI_ShipType>;

            if (typeSelect != null)
                select = new UI_Item<UI_ShipType>(typeSelect);

            var loList = new ShipTypeService().GetAll_Items_WithAllItem();

            TypeList = new ListCollectionView(loList);
            TypeList.CurrentChanged += new EventHandler(ShipTypeList_CurrentChanged);

            SelectTypeItem(select);
        }

        private void SelectTypeItem(UI_Item<UI_ShipType> item)
        {
            if (item == null)
                return;

            if (!TypeList.MoveCurrentTo(item))
                TypeList.MoveCurrentToFirst();
        }

        private void ShipTypeList_CurrentChanged(object sender, EventArgs e)
        {
            SelectVesselViewModelVM.OnCurrentShipTypeChanged(TypeList.CurrentItem as UI_Item<UI_ShipType>);
        }

        #endregion

        #region Method

        /// <summary>
        /// Loads vessels into the selector; the constructor does not call it.
        /// </summary>
        public void LoadAllVesselList()
        {
            SelectVesselViewModelVM.LoadVesselList();
        }

        #endregion

        #region Command

        private void OnCancelCommand_Executed()
        {
            IsCloseView = true;
        }

        /// <summary>
        /// Checked ships are treated as the new hidden set. Example: old hidden {1, 2}, checked {2,
        /// 3}. Ship 3 gets a new row, ship 1's stored row is looked up and queued for deletion, and
        /// ship 2 is left as is.
        /// </summary>
        private void OnSave_Executed()
        {
            var shipListChecked = SelectVesselViewModelVM.GetChecked();

            var ShipListNotVisibleAdd = new List<DMS_SmsDocumentShipNotVisible>();

            var ShipListNotVisibleDelete = new List<DMS_SmsDocumentShipNotVisible>();

            //foreach кто отжат
            foreach (var vessel in shipListChecked)
            {
                // Only ships not already hidden get a new row, so existing rows are not
                // duplicated.
                if (!(this.ShipListNotVisibleOld.Exists(x => x.Id == vessel.Id)))//Exists проверяет существоют ли какие - либо элементы, соответствующие условию, определенному делегатом Predicate, в List<>.(содержит ли List требуемый элемент или нет)
                {
                    var item = new DMS_SmsDocumentShipNotVisible();
                    item.IdSmsDocument = this.Document.Id;
                    item.IdShip = vessel.Id;
                    ShipListNotVisibleAdd.Add(item);
                }
            }
            foreach (var vessel in this.ShipListNotVisibleOld)
            {
                //Проверяеи отжато ли старое судно
                if (!(shipListChecked.Exists(x => x.Id == vessel.Id)))
                {
                    var item = new DMS_SmsDocumentShipNotVisible();
                    // The stored row is fetched by ship and document; a ship without one is
                    // skipped.
                    item = new SmsDocumentService().GetByIdShipByIdDoc(vessel.Id, this.Document.Id);
                    if (item != null)
                        ShipListNotVisibleDelete.Add(item);
                }
            }

            // Both lists go to the service in one call, even when empty, and the view is then
            // asked to close.
            new SmsDocumentService().AddNotVisible(ShipListNotVisibleAdd, ShipListNotVisibleDelete);
            IsCloseView = true;
        }

        #endregion   

        #region Event

        /// <summary>
        /// Stops the vessel selector's work when the window closes, and returns true.
        /// </summary>
        public bool _OnClosingWindow()
        {
            SelectVesselViewModelVM.CancelWorking();
            return true;
        }

        #endregion
    }
}
