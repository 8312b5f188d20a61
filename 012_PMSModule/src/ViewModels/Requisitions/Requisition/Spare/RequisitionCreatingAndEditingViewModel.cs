using BaseLib.Services;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Spare;
using PMSModule.ViewModels.Services.Requisitions;
using ReportsHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using UI;
using UIMessager.Services;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace PMSModule.ViewModels.Requisitions.Requisition.Spare
{
    /// <summary>
    /// Сводный класс ViewModel, создания, редактирования запросов снабжения.
    /// </summary>
    internal class RequisitionCreatingAndEditingViewModel : RequisitionModifyBaseViewModel
    {
        #region Собственные члены, интерфейса и класса

        #region Public

        /// <summary>
        /// Список доступных отделов.
        /// </summary>
        public ICollectionView DepartmentList
        {
            get { return _DepartmentList; }
            private set
            {
                _DepartmentList = value;
                RaisePropertyChanged(() => DepartmentList);
            }
        }
        /// <summary>
        /// Источник для выпадающего списка департаментов
        /// </summary>
        private ICollectionView _DepartmentList;

        /// <summary>
        /// Список доступных типов запроса.
        /// </summary>
        public ICollectionView TypeList
        {
            get { return _TypeList; }
            private set
            {
                _TypeList = value;
                RaisePropertyChanged(() => TypeList);
            }
        }
        /// <summary>
        /// Источник для выпадающего списка типов
        /// </summary>
        private ICollectionView _TypeList;

        /// <summary>
        /// Список доступных пунктов назначения..
        /// </summary>
        public ICollectionView DestinationList
        {
            get { return _DestinationList; }
            private set
            {
                _DestinationList = value;
                RaisePropertyChanged(() => DestinationList);
            }
        }
        /// <summary>
        /// Источник для выпадающего списка назначений
        /// </summary>
        private ICollectionView _DestinationList;


        /// <summary>
        /// Признак оформленности запроса.
        /// </summary>
        public bool IsRequistionFormed
        {
            get
            { return ModifyTModel != null && ModifyTModel.Status == UIRequisitionStatus.Created; }
            set
            {
                // Setting true in company mode goes through confirmation, validation and saving,
                // and returns without raising a change notification. If the user declines or
                // validation fails, the status stays unchanged and the bound control has to
                // re-read the getter.
                if (value)
                {
                    if (BaseLib.AppManager.CommonInfo.Module_IsTypeCompany)
                    {
                        SetStatus_Created_ByCompany();
                        return;
                    }
                    ModifyTModel.SetStatus_Created();
                }
                else ModifyTModel.SetStatus_Creating();
                RaisePropertyChanged(() => IsRequistionFormed);
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Метод обработки внесения изменения в данные.
        /// </summary>
        private Action<UI_Requisition> _onCommitChanges;

        /// <summary>
        /// Выбранный отдел из списка.
        /// </summary>
        private UI_RequisitionDepartment _selectDepartment
        {
            get { return DepartmentList != null ? DepartmentList.CurrentItem as UI_RequisitionDepartment : null; }
        }

        /// <summary>
        /// Источник для текущего департамента.
        /// </summary>
        private UI_RequisitionDepartment _currentDepartment { get; set; }

        /// <summary>
        /// Набор позиций запроса.
        /// </summary>
        private UI_CheckedItemCollection<UI_SpareOrderItem> RequisitionItems { get; set; }
        #endregion

        #endregion

        #region Конструкторы класса

        /// <summary>
        /// Конструктор для добавления нового запроса на снабжение.
        /// </summary>
        /// <param name="onCommitChanges">Метод обработки внесения изменения в данные.</param>
        public RequisitionCreatingAndEditingViewModel(Action<UI_Requisition> onCommitChanges)
            : base(onCommitChanges)
        {
            _onCommitChanges = onCommitChanges;
            // The lists must be filled before Initialize, which builds the item and file view
            // models on top of the loaded model.
            InitializeDirectories();
            Initialize();
        }
        /// <summary>
        /// Конструктор для редактирования запроса на снабжение.
        /// </summary>
        /// <param name="requisition">Модифицируемая запись</param>
        /// <param name="onCommitChanges">Метод обработки внесения изменения в данные.</param>
        public RequisitionCreatingAndEditingViewModel(UI_Requisition requisition, Action<UI_Requisition> onCommitChanges)
            : base(requisition, onCommitChanges)
        {
            // The callback is kept for Copy and for the company formed status.
            _onCommitChanges = onCommitChanges;
            InitializeDirectories();
            Initialize();
        }

        /// <summary>
        /// Конструктор для копирования запроса на снабжение.
        /// </summary>
        /// <param name="requisition">Модифицируемая запись</param>
        /// <param name="onCommitChanges">Метод обработки внесения изменения в данные.</param>
        /// <param name="isCopyWhithComment">Признак копирования запроса с комментариями.</param>
        /// <param name="copyToShip">Судно, для которого выполняется копирование запроса.</param>
        public RequisitionCreatingAndEditingViewModel(UI_Requisition requisition,
                Action<UI_Requisition> onCommitChanges, bool isCopyWhithComment, Ship copyToShip = null)
            : base(requisition, onCommitChanges, isCopyWhithComment, copyToShip)
        {
            _onCommitChanges = onCommitChanges;
            InitializeDirectories();
            Initialize();
        }
        #endregion

        #region Места для хранения методов

        /// <summary>
        /// Инициализировать.
        /// </summary>
        private void Initialize()
        {
            RequisitionItemListVM = new RequisitionItemListViewModel(ModifyTModel, AddItemToList, DeleteItemFromList, InitializeRequistionItemList);
            InitializeRequistionItemList();
            // The file manager wraps RequisitionFiles, so this has to run after the model has
            // created or loaded that collection.
            FileListManagedVM = new ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection.ManageCheckedTFileItemCollectionViewModel<PMS_RequisitionFileInfo>(RequisitionFiles, true, true,
                    maxLengthListToUpload: ModuleSettings.MaxLengthFileToUploadForRequisition);
        }
        /// <summary>
        /// Инициализировать справочники.
        /// </summary>
        private void InitializeDirectories()
        {
            DepartmentList_Initialize();
            TypeList_Initialize();
            DestinationList_Initialize();
        }
        /// <summary>
        /// Инициализировать список отделов.
        /// </summary>
        private void DepartmentList_Initialize()
        {
            DepartmentList = new ListCollectionView(new RequisitionDepartmentService().GetAll());
        }
        /// <summary>
        /// Инициализировать список типов запросов.
        /// </summary>
        private void TypeList_Initialize()
        {
            TypeList = new ListCollectionView(new RequisitionTypeService().GetAll_Items_WithNonSelectItem());
        }
        /// <summary>
        /// Инициализировать список пунктов назначения.
        /// </summary>
        private void DestinationList_Initialize()
        {
            DestinationList = new ListCollectionView(new RequisitionDestinationService().GetAll_Items_WithNonSelectItem());
        }


        /// <summary>
        /// Установить текущее подразделение.
        /// </summary>
        /// <param name="department">Подразделение, текущее для выбранного пользователя.</param>
        public void SetDefaultDepartment(UI_RequisitionDepartment department)
        {
            _currentDepartment = department;
        }

        /// <summary>
        /// Установить статус "Оформлен" для требования созданого компанией.
        /// </summary>
        private void SetStatus_Created_ByCompany()
        {
            // This applies only to requisitions of kind Requisition and only after the user
            // confirms. For any other kind the call does nothing.
            if (ModifyTModel.Kind == RequisitionKind.Spare
                && UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmSaveReqAsCreated) == System.Windows.MessageBoxResult.Yes)
            {
                if (Validate())
                {
                    ModifyTModel.SetStatus_Created();
                    // When the request is marked as formed, every item opens and its confirmed
                    // quantity starts equal to the requested one. For example, Number 5 gives
                    // NumberConfirm 5.
                    if (RequisitionItems != null)
                        foreach (var item in RequisitionItems)
                        {
                            item.ItemObject.Status = OrderItemStatus.Confirmed;
                            item.ItemObject.NumberConfirm = item.ItemObject.Number;
                        }
                    // The view switches to edit mode and closes only after a successful add or
                    // save. After that the request is reopened in a fresh editing view.
                    if (Action == ActionMode.Add ? AddModifyTModel() : SaveModifyTModel())
                    {
                        Action = ActionMode.Edit;
                        IsCloseView = true;
                        ViewCreator.RequisitionEdittingView_Show(ModifyTModel, _onCommitChanges);
                    }
                }
            }
        }
        #endregion


        protected override UI_Requisition GetTModelForAdding()
        {
            var newModel = new UI_Requisition(RequisitionKind.Spare, _copyToShip == null ? Shared.CurrentShipManager.CurrentShip : _copyToShip);
            newModel.SetStatus_Creating();
            newModel.Date = DateTime.Now;
            if (BaseLib.AppManager.CommonInfo.Module_IsTypeCompany)
            {
                newModel.CreatedByCompany = true;
                // In company mode the ship id is set explicitly, to the copy target when there is
                // one and otherwise to the current ship.
                if (_copyToShip != null)
                    newModel.IdShip = _copyToShip.Id;
                else newModel.IdShip = Shared.CurrentShipManager.CurrentShip.Id;
            }
            if (_currentDepartment != null)
                newModel.IdRequisitionDepartment = _currentDepartment.Id;
            // The item and file collections are recreated here, so a new request always starts
            // empty apart from any items copied in.
            RequisitionItems = new UI_CheckedItemCollection<UI_SpareOrderItem>();
            RequisitionFiles = new UI_CheckedItemCollection<UI_FileItem<PMS_RequisitionFileInfo>>();

            // When copying, the items come from a fresh load of the source request, not from the
            // object passed in. Rejected items are skipped.
            if (_sourceRequisition != null)
            {
                var req = new RequisitionService().GetByIdWithItemsForEditByShip(_sourceRequisition.Id);
                newModel.CopyRequisition(req, _isCopyWhithComment);
                if (req.Items != null)
                {
                    // This flag is set only in company mode when the target ship differs from the
                    // source ship, so that item data tied to the ship can be handled during the
                    // copy.
                    bool isCopyRequisitionShipTo = BaseLib.AppManager.CommonInfo.Module_IsCompany
                        && newModel.IdShip != req.IdShip;
                    foreach (var item in req.Items)
                        if (item.Status != OrderItemStatus.Rejected)
                        {
                            var copyItem = new UI_SpareOrderItem();
                            copyItem.CopyItemForCopyReq(item, isCopyRequisitionShipTo, _isCopyWhithComment, newModel.IdShip);
                            AddItemToList(copyItem);
                        }
                }
            }
            return newModel;
        }
        protected override UI_Requisition GetTModelForEditing()
        {
            var req = new RequisitionService().GetByIdWithItemsForEditByShip(_sourceRequisition.Id);
            // The tracked collections are built from the loaded items and files, which then count
            // as None. Only later edits produce the CheckForAdding or CheckForDeleting states.
            RequisitionItems = new UI_CheckedItemCollection<UI_SpareOrderItem>(req.Items);
            RequisitionFiles = new UI_CheckedItemCollection<UI_FileItem<PMS_RequisitionFileInfo>>(req.Files);
            return req;
        }

        protected override bool Add(UI_Requisition obj)
        {
            var addItems = RequisitionItems.GetItemsByState(UI_CheckedState.CheckForAdding);
            var addFiles = RequisitionFiles.GetItemsByState(UI_CheckedState.CheckForAdding);
            // Only items holding at least one newly attached file produce a pair, so items without
            // new files add no empty entries.
            var addItemFiles = addItems.Where(i => i.FileCheckedItemCollection != null 
                    && i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding).Count > 0)
                .Select(i => new KeyValuePair<UI_SpareOrderItem, List<UI_FileItem<PMS_SpareOrderItemFileInfo>>>(i,
                        i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding))).ToList();
            return new RequisitionService().AddWithItemsFiles(obj, addItems, addFiles, addItemFiles);
        }

        protected override bool Save(UI_Requisition obj, out bool changesHaveBeenMade)
        {
            var itemsAdd = RequisitionItems.GetItemsByState(UI_CheckedState.CheckForAdding);
            var itemsDel = RequisitionItems.GetItemsByState(UI_CheckedState.CheckForDeleting);
            var addFiles = RequisitionFiles.GetItemsByState(UI_CheckedState.CheckForAdding);
            var delFiles = RequisitionFiles.GetItemsByState(UI_CheckedState.CheckForDeleting);
            // Removed item files are collected only from items that are still None. Removing
            // an item takes its files with it, and a newly added item has no stored files to
            // delete.
            var delItemFiles = RequisitionItems.GetItemsByState(UI_CheckedState.None)
                .Where(i => i.FileCheckedItemCollection != null).SelectMany(i => i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForDeleting)).ToList();
            // Unchanged (None) and newly added items both contribute their newly attached files. The
            // pairing with the item keeps each file bound to the item it belongs to when it is
            // stored.
            var addItemFiles = RequisitionItems.GetItemsByState(UI_CheckedState.None).Concat(itemsAdd)
                .Where(i => i.FileCheckedItemCollection != null
                            && i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding).Count > 0)
                .Select(i => new KeyValuePair<UI_SpareOrderItem, List<UI_FileItem<PMS_SpareOrderItemFileInfo>>>(i,
                        i.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding))).ToList();

            return new RequisitionService().Save(obj, itemsAdd, itemsDel, addFiles, delFiles, addItemFiles, delItemFiles, out changesHaveBeenMade);
        }

        /// <summary>
        /// Выполняет операцию копирования.
        /// </summary>
        /// <param name="obj">Объект, который будет скопирован.</param>
        internal void Copy(UI_Requisition obj)
        {
            // The result of Add is not checked; the callback runs even if storing fails.
            Add(obj);
            if (_onCommitChanges != null)
                _onCommitChanges(obj);
        }


        protected override bool WasAddingTModelChanged()
        {
            if (!IsSpareRequisitionEnteringEmpty()) return true;
            // Besides the header fields, any added or removed item or file, or an edit to an
            // existing one, counts as a change; the file lists of individual items are not checked
            // here, unlike in WasEdittingTModelChanged.
            if (RequisitionItems.Any(i => i.State != UI_CheckedState.None || i.ItemObject.WasPropertiesValuesChanged)) return true;
            if (RequisitionFiles.Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged)) return true;
            return false;
        }

        protected override bool WasEdittingTModelChanged()
        {
            if (base.WasEdittingTModelChanged()) return true;
            if (RequisitionItems.Any(i => i.State != UI_CheckedState.None || i.ItemObject.WasPropertiesValuesChanged)) return true;
            if (RequisitionFiles.Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged)) return true;
            // Files attached to items that are still unchanged are checked separately, because
            // edits inside those items' file lists do not alter the item's own state or property
            // flags.
            if (RequisitionItems.Where(i => i.State == UI_CheckedState.None && i.ItemObject.FileCheckedItemCollection != null)
                    .SelectMany(f => f.ItemObject.FileCheckedItemCollection).Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged)) return true;
            return false;
        }

        /// <summary>
        /// Признак отсутствия введенного в модель текста, в не редактируемых полях.
        /// </summary>
        /// <returns>true - пустая модель.false - введен ткст.</returns>
        public bool IsSpareRequisitionEnteringEmpty()
        {
            // In ship mode the office comment fields are ignored, so only fields the ship can fill
            // decide whether the request is empty.
            return string.IsNullOrEmpty(ModifyTModel.Description)
                    && ModifyTModel.IdRequisitionDepartment <= 0
                    && !ModifyTModel.IdRequisitionType.HasValue
                    && !ModifyTModel.IdRequisitionDestination.HasValue
                    && !ModifyTModel.IsUrgent
                    && !ModifyTModel.PerformToDate.HasValue
                    && string.IsNullOrEmpty(ModifyTModel.Port)
                    && (!BaseLib.AppManager.CommonInfo.Module_IsShip
                        ? string.IsNullOrEmpty(ModifyTModel.SuperintendentComment)
                                        && string.IsNullOrEmpty(ModifyTModel.ProviderComment)
                                        && string.IsNullOrEmpty(ModifyTModel.PerformerCompanyComment)
                                        && string.IsNullOrEmpty(ModifyTModel.CommentForShip)
                        : true);
        }

        /// <summary>
        /// Определяет, требуется ли сохранять запрос при попытке закрытия.
        /// </summary>
        /// <returns>NULL - другая ошибка, которая событием загрузки формы не моет быть детектирована.
        /// TRUE - требуется. FALSE - нет.</returns>
        public override bool? IsRequisitionRequiredSaving()
        {
            // This forces input that is still being typed to be committed before validation and
            // change detection run.
            IsFocusedToFinishEnter = true;
            // Null means validation failed, which is different from false, meaning there is
            // nothing to save.
            if (!Validate())
                return null;
            return Action == ActionMode.Add ? WasAddingTModelChanged() : WasEdittingTModelChanged();
        }

        /// <summary>
        /// Сохраняет запрос, в случае его создания, и перезагружает этот запрос для редактирования.
        /// </summary>
        /// <returns>true - запрос сохранен. false - отказано в сохранении.</returns>
        public override bool SaveAndReloadRequisition()
        {
            if (Action == ActionMode.Add)
            {
                if (!AddModifyTModel()) return false;
            }
            else if (!SaveModifyTModel()) return false;
            // After a save the stored request becomes the source. The view model then switches to
            // edit mode and rebuilds its items and files from the database, so Added and Removed
            // states reset.
            _sourceRequisition = ModifyTModel;
            Initialize_ActionEdit();
            Initialize();
            return true;
        }



        #region Манипуляции с набором позиций


        /// <summary>
        /// Инициализировать наборы позиций запроса.
        /// </summary>
        /// <param name="selectItem">Позиция, выбираемая в списке.</param>
        private void InitializeRequistionItemList(UI_SpareOrderItem selectItem = null)
        {
            if (RequisitionItemListVM != null && RequisitionItems != null)
            {
                // Stored items come first, ordered by SortId. Newly added items follow in the
                // order they were added, so unsaved positions always appear after saved ones.
                var orderedItems = RequisitionItems.Where(i => i.State == UI_CheckedState.None).OrderBy(i => i.ItemObject.SortId)
                    .Select(i => i.ItemObject).ToList();
                orderedItems.AddRange(RequisitionItems.Where(i => i.State == UI_CheckedState.CheckForAdding).OrderBy(i => i.AddingIndexNum)
                    .Select(i => i.ItemObject).ToList());

                // The ship-store data is loaded for each item before it is shown, so every list
                // refresh makes one service call per item.
                foreach (var item in orderedItems)
                    (new SpareOrderItemService()).LoadShipStoreItemForOrderItem(item);

                RequisitionItemListVM.ItemList_Initialize(orderedItems, selectItem);
                ModifyTModel.ItemCount = orderedItems.Count;
                // A request with no items cannot stay formed, so the formed flag is cleared once
                // the last item is gone.
                if (ModifyTModel.ItemCount == 0 && IsRequistionFormed)
                    IsRequistionFormed = false;
            }
            else ModifyTModel.ItemCount = 0;
        }
        /// <summary>
        /// Добавить позицию в список добавляемых.
        /// </summary>
        /// <param name="item">Добавляемая позиция.</param>
        private void AddItemToList(UI_SpareOrderItem item)
        {
            RequisitionItems.AddChecked(item);
        }

        /// <summary>
        /// Удалить позицию из списка.
        /// </summary>
        /// <param name="item">Удаляемая позиция.</param>
        private void DeleteItemFromList(UI_SpareOrderItem item)
        {
            // The list is rebuilt only when the collection reports that it actually removed the
            // item.
            if (RequisitionItems.Delete(item))
                InitializeRequistionItemList();
        }
        #endregion
    }
}
