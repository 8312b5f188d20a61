using DBServices.PMS.Requisition;
using Microsoft.Practices.Prism.Commands;
using PMSModule.Forms.Store;
using PMSModule.Properties;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.Requisition.Spare;
using PMSModule.ViewModels.Services.Requisitions;
using System;
using System.Linq;
using UI;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.FlieVM;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Spare
{
    /// <summary>
    /// ModelView для закрытия заявки без получения запасной части на склад!
    ///     Закрытие по факту поставки - двумя разновидностями:
    ///     1) Запчасти из библиотеки запчастей
    ///     2) Запчасть с внешним описанием (не из библиотеки запчастей)
    /// </summary>
    class RequisitionItemCloseByShipViewModel: ModifyOnWindowTEntityViewModel<UI_SpareOrderItem>
    {
        #region Property-public
        /// <summary>
        /// Команда для регистрации запчасти на складе
        /// </summary>
        public DelegateCommand RegisterSpareOnStoreCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Команда для закрытия заявки без оприходавания запчасти
        /// </summary>
        public DelegateCommand CloseItemWithoutPostingToStoreCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Команда для открытия склада запчастей
        /// </summary>
        public DelegateCommand OpenSpareStoreCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// ViewModel для панели запчасти (фото + pdf + описание)
        /// </summary>
        public SparePanelViewModel SparePanelVM
        {
            get;
            set;
        }
        /// <summary>
        /// ViewModel для отображения списка прикрепленных файлов
        /// </summary>
        public PreviewTFileListViewModel<UI_FileItem<DBServices.PMS.Requisition.PMS_SpareOrderItemFileInfo>> FileListPreviewingVM
        {
            get;
            set;
        }
        /// <summary>
        /// Флаг видимости информация об том, что запчасть не зарегистрирована на складе
        /// </summary>
        private bool   _IsVisibleInfoAboutSpareNotRegInStore;
        public  bool   IsVisibleInfoAboutSpareNotRegInStore
        {
            get { return _IsVisibleInfoAboutSpareNotRegInStore; }
            private set
            {
                _IsVisibleInfoAboutSpareNotRegInStore = value;
                RaisePropertyChanged(()=> IsVisibleInfoAboutSpareNotRegInStore);
            }
        }
        /// <summary>
        /// Флаг указывающий, что работа ведется с запчастью для которой закрывается заявка без оприходавания и внесения в склад
        /// </summary>
        private bool   _IsClosingItemWithoutPostingToStore;
        public  bool   IsClosingItemWithoutPostingToStore
        {
            get { return _IsClosingItemWithoutPostingToStore; }
            private set
            {
                _IsClosingItemWithoutPostingToStore = value;
                RaisePropertyChanged(() => IsClosingItemWithoutPostingToStore);
            }
        }
        #endregion Property-public

        #region Field-private
        /// <summary>
        /// позиция заявки на запчасть для закрытия
        /// </summary>
        private UI_SpareOrderItem _ItemForEditSource;
        /// <summary>
        /// Заявка, которой пренадлежит закрываемая позиция
        /// </summary>
        private UI_Requisition    _Requisition;
        /// <summary>
        /// Дата закрытия заявки по умолчанию
        /// </summary>
        private DateTime?         defaultCloseDate;
        #endregion Field-private

        #region Constructor
        /// <summary>
        /// Созадет ViewModel для закрытия позиции заявки, запчасти, без получения запчасти на склад.
        /// </summary>
        /// <param name="itemForEdit"> Закрываемая позиция заявки на запчасть</param>
        /// <param name="requisition"> Заявка, которой пренадлежит закрываемая позиция</param>
        /// <param name="doingAfterItemClosed"> Действие, которое произойдет после того как заявка будет закрыта</param>
        public RequisitionItemCloseByShipViewModel(UI_SpareOrderItem  itemForEdit,
                                                   UI_Requisition     requisition,
                                                   Action<UI_SpareOrderItem> doingAfterItemClosed)
            : base(null, null)
        {
            // Keeps the caller's instance so the edited copy can be written back into it once the
            // close succeeds; the editor itself works on a freshly loaded item.
            _ItemForEditSource                   = itemForEdit;
            _Requisition                         = requisition;
            // The callback is stored before Initialize_ActionEdit runs, so it is in place before
            // any save can fire the completion event.
            _DoingAfterItemClosed               += doingAfterItemClosed;
            this.OnModifyCommandExecute         += RequisitionItemCloseByShipViewModel_OnModifyCommandExecute;

            // Must run before the flags below and before VM_Initialize, because both read
            // ModifyTModel, which is only filled in by this call.
            this.Initialize_ActionEdit();
            // Показываем информацию об том, что запчасть не зарегистрирована на складе
            this.IsVisibleInfoAboutSpareNotRegInStore = this.ModifyTModel != null && this.ModifyTModel.StoreItem == null && this.ModifyTModel.Type != ItemType.SpareOther;
            // Если тип позиции заявки это ItemType.SpareOther, то значит работа ведется с запчастью для которой закрывается заявка без оприходавания и внесения в склад
            this.IsClosingItemWithoutPostingToStore = this.ModifyTModel != null && this.ModifyTModel.Type == ItemType.SpareOther;

            // Runs after ModifyTModel is loaded; it reads _Requisition.IdShip and
            // ModifyTModel.Files, so a null requisition or a failed load throws here.
            VM_Initialize();
        }
        #endregion Constructor

        #region Method-private

        /// <summary>
        /// Инициализирует ViewModel
        /// </summary>
        private void VM_Initialize()
        {
            RegisterSpareOnStoreCommand                     = new DelegateCommand(OnRegisterSpareOnStore);
            CloseItemWithoutPostingToStoreCommand           = new DelegateCommand(OnCloseItemWithoutPostingToStore);
            OpenSpareStoreCommand                           = new DelegateCommand(OnOpenSpareStore);
            SparePanelVM                                    = new SparePanelViewModel(ModifyTModel, _Requisition.IdShip, true, false);
            # region panellist

            FileListPreviewingVM                                                                     = new PreviewTFileListViewModel<UI_FileItem<DBServices.PMS.Requisition.PMS_SpareOrderItemFileInfo>>(this.ModifyTModel.Files,
                                                                                                                                                                                     FileListPreviewingViewModel_OnBeginModificationFileListCommandExecute);
            #endregion panellist
        }
        /// <summary>
        /// Инициализация FileCheckedItemCollection
        /// </summary>
        private void ItemFileCheckedItemCollection_Initialize()
        {
            if (this.ModifyTModel.Files != null)
            {
                this.ModifyTModel.FileCheckedItemCollection = new UI_CheckedItemCollection<UI_FileItem<PMS_SpareOrderItemFileInfo>>(this.ModifyTModel.Files, FileListPreviewingViewModel_Refresh);
            }
        }
        /// <summary>
        /// Загрузка из склада информации о запчасти и запись в позицию заявки даты оприходования на склад
        /// </summary>
        /// <param name="item"></param>
        private void LoadStoreInfoAndPrepareItemToClosing(UI_SpareOrderItem item)
        {
            // A library part that has no store record yet is looked up in the ship's store first;
            // other types keep whatever StoreItem they came with.
            if (item.Type == ItemType.SpareLib && item.StoreItem == null)
            {
                SpareOrderItemService itemService = new SpareOrderItemService();
                itemService.LoadShipStoreItemForOrderItem(item);
            }
            // Определяем, что эта запчасть зарегистрирована на складе
            if (item.StoreItem != null)
            {
                // Only an item found in the store is prepared for posting; if none is found, the
                // date stays unset and the "not registered" notice stays up.
                item.PrepareItemToClosingWithPostingToStore();
                // The first date chosen is kept for this window, so later calls (for example after
                // registering the part) reuse it instead of taking a new Today.
                if (!defaultCloseDate.HasValue)
                {
                    defaultCloseDate = DateTime.Today;
                }
                item.DateReceipt    = defaultCloseDate;
            }
        }
        /// <summary>
        /// Подготовка позиции заявки для закрытия заявки без включения в склад записи о получении
        /// </summary>
        private void PrepareItemToClosingWithoutPostingToStore(UI_SpareOrderItem item)
        {
            // Closing without posting always starts at a received quantity of 0; Save then asks
            // the user to confirm this zero before closing.
            item.NumberReceipt = 0M;
            if (!defaultCloseDate.HasValue)
            {
                defaultCloseDate = DateTime.Today;
            }
            item.DateReceipt = defaultCloseDate;
        }
        #endregion Method-private


        #region ModifyTViewModel Members

        protected override UI_SpareOrderItem GetTModelForAdding()
        {
            throw new NotSupportedException();
        }

        protected override UI_SpareOrderItem GetTModelForEditing()
        {
            // The item is reloaded by Id rather than taken from _ItemForEditSource, so edits can
            // be cancelled without touching the caller's instance.
            UI_SpareOrderItem gettedItem = new SpareOrderItemService().GetByIdForEditingByShip(_ItemForEditSource.Id, true);
            //  Определяем, что эта позиция имеет тип - запчасть, которую берем из библиотеки закчастей
            if (gettedItem.Type == ItemType.SpareLib)                                                  
            {
                LoadStoreInfoAndPrepareItemToClosing(gettedItem);
            }
            // Определяем, что эта позиция имеет тип - запчасть, для кторой заявка закрывается без внесения в склад записи о получении
            else if (gettedItem.Type == ItemType.SpareOther)
            {
                PrepareItemToClosingWithoutPostingToStore(gettedItem);
            }

            return gettedItem;
        }

        protected override bool Add(UI_SpareOrderItem obj)
        {
            throw new NotSupportedException(); 
        }
        protected override bool Save(UI_SpareOrderItem obj, out bool changesHaveBeenMade)
        {
            // Если нет информации о полученном количестве, спрашиваем пользователя, может это просчет - но надо поставить нули
            if (obj.NumberReceipt == null || Decimal.Compare(obj.NumberReceipt.Value, 0M) == 0)
            {
                if (UIMessager.Services.Message.MsgConfirm.Show(String.Format(ResourcesMsg.mConfirmReqItemCloseWithNullReceipt,Properties.Resources.txtQuantityReception )) != System.Windows.MessageBoxResult.Yes)
                {
                    changesHaveBeenMade = false;
                    return false;
                }
            }
            // Если работа ведется с запчастью для кторой информция не будет записана в склад о том, что она поступила
            Boolean IsNeedWriteReceiptToStore = !IsClosingItemWithoutPostingToStore && obj.NumberReceipt != null && Decimal.Compare(obj.NumberReceipt.Value, 0M) > 0;

            // Both lists stay null when the file editor was never opened, so CloseItem gets nulls
            // rather than empty lists.
            var addCheckedItems = obj.FileCheckedItemCollection != null ? obj.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForAdding) : null;
            var delCheckedItems = obj.FileCheckedItemCollection != null ? obj.FileCheckedItemCollection.GetItemsByState(UI_CheckedState.CheckForDeleting) : null;

            changesHaveBeenMade = new SpareOrderItemService().CloseItem(obj, addCheckedItems, delCheckedItems, IsNeedWriteReceiptToStore);
            return changesHaveBeenMade;
        }
        protected override bool WasEdittingTModelChanged()
        {
            // Проверяем заполнено ли поле количества
            if (ModifyTModel.NumberReceipt != null && ModifyTModel.NumberReceipt > 0)
                return true;

            // Проверяем заполнено ли поле даты поступления
            else if (ModifyTModel.DateReceipt != null && defaultCloseDate != null  && DateTime.Compare(ModifyTModel.DateReceipt.Value, defaultCloseDate.Value) != 0)
                    return true;

            else if (ModifyTModel.FileCheckedItemCollection != null && ModifyTModel.FileCheckedItemCollection.Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged))
                return true;
            // Проверяем не был ли изменен какой-либо из аттрибутов    
            return ModifyTModel.WasPropertiesValuesChanged;
        }
        protected override bool ComplateAction()
        {            
            return WindowActionsCompletion.Complate(SaveModifyTModel, ResourcesMsg.mWarnDoClosingItem);
        }
        #endregion ModifyTViewModel Members

        #region ACTION

        /// <summary>
        /// Регистрация запчасти на складе
        /// </summary>
        private void OnRegisterSpareOnStore()
        {
            ViewCreator.RegSpareInStore_Show(ModifyTModel);
            // The notice is refreshed before the store lookup, so it shows whether the
            // registration dialog itself attached a StoreItem.
            this.IsVisibleInfoAboutSpareNotRegInStore = ModifyTModel != null && ModifyTModel.StoreItem == null;
            LoadStoreInfoAndPrepareItemToClosing(ModifyTModel);
            // Focus moves to the edit fields only once a store record exists; otherwise the user
            // stays on the registration controls.
            if (ModifyTModel.StoreItem != null)
                IsFocusedToStartModify                  = true;
        }
        /// <summary>
        /// обработчик события открытия окна склада запчастей
        /// </summary>
        private void OnOpenSpareStore()
        {
            StoreForm dlg = new StoreForm(true);
            dlg.ShowDialog();
            this.IsVisibleInfoAboutSpareNotRegInStore = ModifyTModel != null && ModifyTModel.StoreItem == null;
            LoadStoreInfoAndPrepareItemToClosing(ModifyTModel);
            if (ModifyTModel.StoreItem != null)
                IsFocusedToStartModify                  = true;
        }

        /// <summary>
        /// Обработчик комманды закрытия заявки без внесения в склад записи о получении
        /// </summary>
        void OnCloseItemWithoutPostingToStore()
        {
            // Switching to close-without-posting hides the "not registered" notice for good and
            // makes Save skip the stock write.
            this.IsVisibleInfoAboutSpareNotRegInStore   = false;
            this.IsClosingItemWithoutPostingToStore     = true;
            PrepareItemToClosingWithoutPostingToStore(ModifyTModel);
            IsFocusedToStartModify                      = true;
        }

        #endregion ACTION


        #region Event
        private void RequisitionItemCloseByShipViewModel_OnModifyCommandExecute(UI_SpareOrderItem newObject)
        {
            //***иначе не обновиться отображения
            if (newObject.NumberReceipt == null || Decimal.Compare(newObject.NumberReceipt.Value, 0M) == 0)
                newObject.HandlingItemClosedWithOutReceipt();
            //***//иначе не обновиться отображения

            _ItemForEditSource.CopyFieldForEditing(this.ModifyTModel);
            (new SpareOrderItemService()).LoadShipStoreItemForOrderItem(this.ModifyTModel);
            _ItemForEditSource.StoreItem = this.ModifyTModel.StoreItem;

            // The file count is only recomputed when the file editor was opened; otherwise the
            // caller's FilesCount is left as it was.
            if (this.ModifyTModel.FileCheckedItemCollection != null)
            {
                this.ModifyTModel.CountFilesForItem();
                _ItemForEditSource.FilesCount = this.ModifyTModel.FilesCount;
            }

            if (_DoingAfterItemClosed != null)
                _DoingAfterItemClosed(newObject);
        }
        #region Event - SPARE - ACTION - Files

        private void FileListPreviewingViewModel_OnBeginModificationFileListCommandExecute()
        {
            // The file collection is created on first use, so the file editor can be opened even
            // if the item has no files.
            if (this.ModifyTModel.FileCheckedItemCollection == null)
                ItemFileCheckedItemCollection_Initialize();
            if (this.ModifyTModel.FileCheckedItemCollection != null)
                ViewCreator.FilesViewForModification_Show(this.ModifyTModel.FileCheckedItemCollection, ModuleSettings.MaxLengthFileToUploadForRequisition);
        }

        private void FileListPreviewingViewModel_Refresh()
        {
            if (FileListPreviewingVM != null && this.ModifyTModel.FileCheckedItemCollection != null)
            {
                // Only checked files are shown in the preview, so files marked for removal leave
                // the preview at once.
                var list = this.ModifyTModel.FileCheckedItemCollection.Where(i => i.IsChecked).Select(i => i.ItemObject).ToList();
                FileListPreviewingVM.FileList_Initialize(list);
            }
        }

        #endregion Event - EquipmentMounted - ACTION - Files
        private Action<UI_SpareOrderItem>             _DoingAfterItemClosed;
        #endregion Event
    }
}
