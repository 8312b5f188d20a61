/*
 * Wraps one PMS_SpareOrderItem as a bindable view-model item: most properties read and write the
 * wrapped entity (_entity) and raise change notifications, while receipt quantity and date are
 * routed either to an attached inventory record or to the entity's own fields. SetEntity
 * guarantees an InnerInfo object and derives Type from which spare fields are filled. Type is then
 * kept in step by SetSpareLib and SetOtherSpare, which switch the line between a catalogue spare
 * and a free-text spare. CopyFieldForEditing, CompareInitialDataForEditing and CopyItemForCopyReq
 * move or compare values between two items, and the indexer returns validation messages that
 * depend on whether the module runs as Ship or Company.
 */
using DBServices;
using DBServices.PMS;
using DBServices.PMS.Requisition;
using MVVMHelper.Validators;
using PMSModule.UIEntities;
using UI;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using System;
using System.Collections.Generic;

namespace PMSModule.UI.Requisition
{
    public class UI_SpareOrderItem: UI_ChangingEntity<PMS_SpareOrderItem>
    {
        #region ListNumber
        // for IndexColumn
        private int _IndexNum;        
        /// <summary>
        /// Row number in the list; Equals uses it to tell apart two unsaved items that both still
        /// have Id 0.
        /// </summary>
        public int IndexNum
        {
            get { return this._IndexNum; }
            set
            {
                this._IndexNum = value;
                RaisePropertyChanged(() => IndexNum);
             }
        }
        #endregion
        #region SpareOrderItem_PMS_OnlyEntityProperties
        /// <summary>
        /// Can be null (nullable enum).
        /// </summary>
        public OrderItemStatus? Status
        {
            get { return this._entity.Status; }
            set
            {
                // NumberReceipt is also notified because its getter falls back to zero only when
                // Status is Closed, so a status change can change the shown receipt.
                this._entity.Status = value;
                RaisePropertyChanged(() => Status);
                RaisePropertyChanged(() => NumberReceipt);
            }
        }
        /// <summary>Комментарий ГШ. Доступен в обоих типах модуля</summary>
        public string Note
        {
            get { return this._entity.Note; }
            set
            {
                this._entity.Note = value;
                RaisePropertyChanged(() => Note);
            }
        }
        /// <summary>Порт</summary>
        public string Port
        {
            get { return this._entity.Port; }
            set
            {
                _entity.Port = value;
                RaisePropertyChanged(() => Port);
            }
        }
        public decimal Number
        {
            get { return this._entity.Number; }
            set
            {
                _entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }
        public decimal? NumberConfirm
        {
            get { return this._entity.NumberConfirm; }
            set
            {
                _entity.NumberConfirm = value;
                RaisePropertyChanged(() => NumberConfirm);
            }
        }
        public decimal? NumberReceipt
        {
            get
            {
                // Inventory record first, then the entity's own NumberReceipt, then the Closed
                // fallback. Example: no record, NumberReceipt null, Status Closed gives 0; the
                // same with Status Open gives null.
                return _entity.InventoryRecord != null
                    ? (decimal?) _entity.InventoryRecord.Number
                    : _entity.NumberReceipt ?? (Status == OrderItemStatus.Closed ? (decimal?) decimal.Zero : null);
            }
            set
            {
                // A null value writes nothing to either target, yet the notification below is
                // still raised, so the old value stays shown.
                if (_entity.InventoryRecord != null && value.HasValue)
                {
                    _entity.InventoryRecord.Number = value.Value;
                }
                else if (_entity.InventoryRecord == null && value.HasValue)
                {
                    _entity.NumberReceipt = value.Value;
                }
                RaisePropertyChanged(() => NumberReceipt);
            }
        }
        public DateTime? DateReceipt
        {
            get
            {
                // Same routing as NumberReceipt but without a status fallback: the record's date
                // wins, otherwise the entity's DateReceipt, which may be null.
                return _entity.InventoryRecord != null
                    ? (DateTime?) _entity.InventoryRecord.Date
                    : _entity.DateReceipt;
            }
            set
            {
                // As with NumberReceipt, a null assignment is ignored and only the notification is
                // raised.
                if (_entity.InventoryRecord != null && value.HasValue)
                {
                    _entity.InventoryRecord.Date = value.Value;
                }
                else if (_entity.InventoryRecord == null && value.HasValue)
                {
                    _entity.DateReceipt = value.Value;
                }
                RaisePropertyChanged(() => DateReceipt);
            }
        }
        /// <summary>Комментарий ТС. Доступен только в Ship-версии.</summary>
        public string SuperintendentComment
        {
            // SetEntity creates InnerInfo when missing, so the null branch only matters for an
            // item whose entity was never passed through SetEntity.
            get { return _entity.InnerInfo == null ? null : _entity.InnerInfo.SuperintendentComment; }
            set
            {
                // With no InnerInfo the value is dropped silently and no notification is raised.
                if (_entity.InnerInfo == null) return;
                _entity.InnerInfo.SuperintendentComment = value;
                RaisePropertyChanged(() => SuperintendentComment);
            }
        }
        /// <summary>Комментарий ТК. Доступен только в Company-версии</summary>
        public string PerformerCompanyComment
        {
            get { return this._entity.InnerInfo == null ? null : _entity.InnerInfo.PerformerCompanyComment; }
            set
            {
                if (_entity.InnerInfo == null) return;
                _entity.InnerInfo.PerformerCompanyComment = value;
                RaisePropertyChanged(() => PerformerCompanyComment);
            }
        }
        /// <summary>Комментарий снабжения при размещении заказа. Доступен только в Company-версии</summary>
        public string ProviderComment
        {
            get { return _entity.InnerInfo == null ? null : _entity.InnerInfo.ProviderComment; }
            set
            {
                if (_entity.InnerInfo == null) return;
                _entity.InnerInfo.ProviderComment = value;
                RaisePropertyChanged(() => ProviderComment);
            }
        }
        /// <summary>Комментарий при регистрации поступления </summary>
        public string CommentForShip
        {
            get { return _entity.CommentForShip; }
            set
            {
                _entity.CommentForShip = value;
                RaisePropertyChanged(() => CommentForShip);
            }
        }
        public int? IdRequisitionDepartment
        {
            get { return _entity.IdRequisitionDepartment; }
            set
            {
                _entity.IdRequisitionDepartment = value;
                RaisePropertyChanged(() => IdRequisitionDepartment);
            }
        }
        public int? IdRequisition
        {
            get { return _entity.IdRequisition; }
            set
            {
                _entity.IdRequisition = value;
                RaisePropertyChanged(() => IdRequisition);
            }
        }
        public int? IdObject
        {
            get { return _entity.IdObject; }
            set
            {
                _entity.IdObject = value;
                RaisePropertyChanged(() => IdObject);
            }
        }
        /// <summary>
        /// Read-only here; it changes through SetOtherSpare, which also recomputes Type and clears
        /// the library spare.
        /// </summary>
        public string OtherSpareName { get { return _entity.OtherSpareName; } }

        /// <summary>
        /// This setter does not recompute Type; only SetEntity, SetSpareLib, SetOtherSpare and the
        /// found-spare path of CopyItemForCopyReq call defineType.
        /// </summary>
        public int? IdSpare_Ship
        {
            get { return _entity.IdSpare_Ship; }
            set
            {
                _entity.IdSpare_Ship = value;
                RaisePropertyChanged(() => IdSpare_Ship);
            }
        }
        public UnitValue? OtherSpareUnit { get { return _entity.OtherSpareUnit; } }
        #endregion
        #region SpareOrderItem_PMS_PropertiesForUI
        // для UI поля получаемые через объекты других типов
        private UI_RequisitionDepartment _Department;
        /// <summary>
        /// Lazily wraps the entity's department on first read and caches the wrapper; a later
        /// change to _entity.Department is not picked up while the cache is set.
        /// </summary>
        public UI_RequisitionDepartment Department
        {
            get
            {
                if (_Department == null && _entity.Department != null) // если нет UI-объекта и есть DAL-специфика объекта
                    _Department = new UI_RequisitionDepartment(_entity.Department);
                return _Department;
            }
            set
            {
                _Department = value;
                // Keeps the id in step with the chosen department; clearing the department clears
                // the id.
                IdRequisitionDepartment = value == null ? (int?) null : value.Id;
                RaisePropertyChanged(() => Department);
            }
        }
        private PMS_Object _Object;

        /// <summary>
        /// Same lazy pattern as Department, but caches the entity's own PMS_Object instead of a
        /// wrapper.
        /// </summary>
        public PMS_Object Object {
            get {
                if (_Object == null && _entity.Object != null)
                    _Object = _entity.Object;
                return _Object;
            }
            set {
                _Object = value;
                // Setting Object also sets IdObject through its setter, so both notifications
                // fire.
                IdObject = value == null ? (int?) null : value.Id;
                RaisePropertyChanged(() => Object);
            }
        }
        public PMS_SpareLib SpareLib { get { return _entity.SpareLib; } }
        private UI_StoreItem _StoreItem;
        /// <summary>
        /// Not read from the entity; callers assign it. PrepareItemToClosingWithPostingToStore
        /// needs it to be non-null.
        /// </summary>
        public UI_StoreItem StoreItem
        {
            get
            {
                return _StoreItem;
            }
            set
            {
                _StoreItem = value;
                RaisePropertyChanged(() => StoreItem);
            }
        }
        #endregion
        #region SpareOrderItem_UIProperties
        private ItemType _Type;
        /// <summary>Тип записи. Не читается и не сохраняется в БД. От типа зависит место и способ задания запчасти </summary>
        public ItemType Type {
            get { return _Type; }
            private set {
                _Type = value;
                RaisePropertyChanged(() => Type);
            }
        }
        /// <summary>
        /// Обозначает, добавлена ли запись из вкладки "Ожидаемых поступлений",
        /// т.е. не эта, которая в заявки
        /// </summary>
        public bool IsPendingItem { get; set; }
        public string SpareName { get {
            // Type None (neither spare kind set) yields null, which ToString also returns.
            switch (Type)
            {
                case ItemType.SpareLib: 
                    return _entity.SpareLib == null ? null : _entity.SpareLib.Name;
                case ItemType.SpareOther: 
                    return _entity.OtherSpareName;
                default: 
                    return null;
            }
        } }
        /// <summary>Свойство, для распределенного читания ед.изм., как из ведомости запчастей, так и из доп. информации</summary>
        public UnitValue? SpareUnit {
            // Prefers the free-text unit whatever the Type, falling back to the library spare's
            // unit; SpareUnitConfirm below instead picks strictly by Type.
            get { return _entity.OtherSpareUnit ?? (_entity.SpareLib == null ? (UnitValue?)null : _entity.SpareLib.Unit); }
        }
        public UnitValue? SpareUnitConfirm {
            get {
                switch (Type)
                {
                    case ItemType.SpareLib: 
                        return _entity.SpareLib == null ? (UnitValue?)null : _entity.SpareLib.Unit;
                    case ItemType.SpareOther:
                        return _entity.OtherSpareUnit;
                    default: 
                        return null;
                }
            }
        }
        public int SortId {
            // When the creator user id is empty, sorting uses IDOuter cast to int; otherwise it
            // uses the local Id.
            get { return _entity.ChangeInfo.IdUserCreator == null ? (int)_entity.IDOuter : _entity.Id; }
        }

        /// <summary>
        /// Stays null until LoadFiles succeeds or a caller assigns a list.
        /// </summary>
        private List<UI_FileItem<PMS_SpareOrderItemFileInfo>> _Files = null;
        public List<UI_FileItem<PMS_SpareOrderItemFileInfo>> Files {
            get { return _Files; }
            set
            {
                _Files = value;
                RaisePropertyChanged(() => Files);
            }
        }
        public UI_CheckedItemCollection<UI_FileItem<PMS_SpareOrderItemFileInfo>> FileCheckedItemCollection { get; set; }

        private int? _FilesCount = null;

        /// <summary>
        /// Once a value has been set locally it overrides the entity's stored count; before that
        /// the entity's FilesCount is shown.
        /// </summary>
        public int FilesCount
        {
            get { return _FilesCount.HasValue ? (int)_FilesCount : _entity.FilesCount; }
            set
            {
                _FilesCount = value;
                // HasFiles is derived from FilesCount, so it is notified together with it.
                RaisePropertyChanged(() => HasFiles);
                RaisePropertyChanged(() => FilesCount);
            }
        }
        public bool HasFiles
        {
            get { return FilesCount > 0; }
        }
        #endregion
        public override bool WasPropertiesValuesChanged
        {
            get
            {
                // For a saved inner-info record (Id > 0), its own change tracking decides. For a
                // new one, created empty in SetEntity, only a non-blank comment
                // counts as a change, so the blank placeholder alone never marks the line dirty.
                bool wasInnerInfoChanged = _entity.InnerInfo != null
                    ? (_entity.InnerInfo.Id > 0 ? _entity.InnerInfo.WasPropertiesValuesChanged : 
                        (!string.IsNullOrWhiteSpace(_entity.InnerInfo.SuperintendentComment)
                        || !string.IsNullOrWhiteSpace(_entity.InnerInfo.ProviderComment)
                        || !string.IsNullOrWhiteSpace(_entity.InnerInfo.PerformerCompanyComment)))
                    : false;
                // Either the item's own tracked fields or its inner-info comments can make the
                // line dirty.
                return base.WasPropertiesValuesChanged || wasInnerInfoChanged;
            }
        }
        #region Actions
        public UI_SpareOrderItem()
        { }
        /// <summary>
        /// Hands the entity to the base constructor.
        /// </summary>
        public UI_SpareOrderItem(PMS_SpareOrderItem entity):base(entity)
        { }
        /// <summary>
        /// Every comment property reads and writes _entity.InnerInfo, so an empty one is attached
        /// first; WasPropertiesValuesChanged ignores that placeholder while its comments stay
        /// blank.
        /// </summary>
        public override void SetEntity(PMS_SpareOrderItem entity)
        {
            if (entity.InnerInfo == null)
                entity.InnerInfo = new PMS_SpareOrderItem_InnerInfo();
            base.SetEntity(entity);
            // defineType reads _entity, so it runs after base.SetEntity.
            defineType();
        }
        void defineType()
        {
            // A library spare id wins over a free-text name. Example: IdSpare_Ship 7 with a name
            // also set gives SpareLib; no id and name "Gasket" gives SpareOther; no id and an
            // empty name gives None.
            Type = _entity.IdSpare_Ship != null ? ItemType.SpareLib : 
                (!string.IsNullOrEmpty(_entity.OtherSpareName) ? ItemType.SpareOther : ItemType.None);
        }
        /// <summary>
        /// Clears the free-text name and unit so that only the library spare defines the line, then
        /// notifies every property derived from either kind.
        /// </summary>
        public void SetSpareLib(PMS_SpareLib spareLib, int idSpareShip)
        {
            _entity.SpareLib = spareLib;
            _entity.IdSpare_Ship = idSpareShip;
            _entity.OtherSpareName = null;
            _entity.OtherSpareUnit = null;
            defineType();
            RaisePropertyChanged(() => SpareLib);
            RaisePropertyChanged(() => SpareName);
            RaisePropertyChanged(() => SpareUnit);
            RaisePropertyChanged(() => OtherSpareName);
            RaisePropertyChanged(() => OtherSpareUnit);
            RaisePropertyChanged(() => SpareUnitConfirm);
        }
        /// <summary>
        /// Mirror of SetSpareLib: clears the library spare and its id. IdObject is left as it is.
        /// </summary>
        public void SetOtherSpare(string spareOther, UnitValue unitOther)
        {
            _entity.OtherSpareName = spareOther;
            _entity.OtherSpareUnit = unitOther;
            _entity.SpareLib = null;
            _entity.IdSpare_Ship = null;
            defineType();
            RaisePropertyChanged(() => SpareLib);
            RaisePropertyChanged(() => SpareName);
            RaisePropertyChanged(() => SpareUnit);
            RaisePropertyChanged(() => OtherSpareName);
            RaisePropertyChanged(() => OtherSpareUnit);
            RaisePropertyChanged(() => SpareUnitConfirm);
        }
        /// <summary>
        /// Creates an incoming (non-consumption) inventory record linked to this item and its store
        /// item only when none exists; an existing record is kept unchanged. Afterwards
        /// NumberReceipt and DateReceipt read and write this record.
        /// </summary>
        public void PrepareItemToClosingWithPostingToStore()
        {
            if (_entity.InventoryRecord == null)
                _entity.InventoryRecord = new PMS_StoreInventoryRecord
                {
                    IsConsumption = false,
                    IdSpareOrderItem = Id,
                    IdStoreItem = StoreItem.Id
                };
        }
        /// <summary>
        /// Does nothing when no checked-item collection is attached; otherwise counts its entries
        /// in state None or CheckForAdding and stores the result as the local FilesCount override.
        /// </summary>
        public void CountFilesForItem()
        {
            if (FileCheckedItemCollection == null) return;
            FilesCount = FileCheckedItemCollection.CountItemsByStates(UI_CheckedState.None, UI_CheckedState.CheckForAdding);
        }
        /// <summary>
        /// Detaches the inventory record so receipt values fall back to the entity's own fields
        /// (zero for a Closed item with no NumberReceipt). No notification is raised here.
        /// </summary>
        public void HandlingItemClosedWithOutReceipt()
        {
            _entity.InventoryRecord = null;
        }
        /// <summary>
        /// Validation of NumberConfirm depends on Status, but the Status setter does not notify
        /// NumberConfirm; this lets callers trigger that re-evaluation.
        /// </summary>
        public void RaiseNumberConfirmPropertyChanged()
        {
            RaisePropertyChanged(() => NumberConfirm);
        }
        /// <summary>
        /// Copies every field that differs from itemSource through the normal setters, so
        /// notifications fire, and returns true if at least one field was changed.
        /// </summary>
        public bool CopyFieldForEditing(UI_SpareOrderItem itemSource)
        {
            bool result = false;
            #region PropertyCompare
            // сравнение общих свойств
            if (string.Compare(Note, itemSource.Note) != 0)
            {
                Note = itemSource.Note;
                result = true;
            }
            if (string.Compare(CommentForShip, itemSource.CommentForShip) != 0)
            {
                CommentForShip = itemSource.CommentForShip;
                result = true;
            }
            if (string.Compare(SuperintendentComment, itemSource.SuperintendentComment) != 0)
            {
                SuperintendentComment = itemSource.SuperintendentComment;
                result = true;
            }
            if (string.Compare(ProviderComment, itemSource.ProviderComment) != 0)
            {
                ProviderComment = itemSource.ProviderComment;
                result = true;
            }
            if (string.Compare(PerformerCompanyComment, itemSource.PerformerCompanyComment) != 0)
            {
                PerformerCompanyComment = itemSource.PerformerCompanyComment;
                result = true;
            }
            if (string.Compare(Port, itemSource.Port) != 0)
            {
                Port = itemSource.Port;
                result = true;
            }
            if (Number.CompareTo(itemSource.Number) != 0)
            {
                Number = itemSource.Number;
                result = true;
            }
            // Null against a value counts as a difference; two values are compared numerically.
            if ((NumberConfirm == null && itemSource.NumberConfirm != null ||
                NumberConfirm != null && itemSource.NumberConfirm == null) ||
                (NumberConfirm != null && itemSource.NumberConfirm != null && NumberConfirm.Value.CompareTo(itemSource.NumberConfirm.Value) != 0))
            {
                NumberConfirm = itemSource.NumberConfirm;
                result = true;
            }
            if (Status != itemSource.Status)
            {
                Status = itemSource.Status;
                result = true;
            }
            // сравнение отдельных полей
            if (_entity.IdSpare_Ship != itemSource._entity.IdSpare_Ship)
            {
                if (itemSource._entity.IdSpare_Ship != null)
                {
                    SetSpareLib(itemSource.SpareLib, (int)itemSource._entity.IdSpare_Ship);
                    StoreItem = itemSource.StoreItem;
                    result = true;
                }
            }
            if (IdObject != itemSource.IdObject)
            {
                IdObject = itemSource.IdObject;
                Object = itemSource.Object;
                result = true;
            }
            // Compares the raw free-text fields, so it also fires when this item had a free-text
            // spare and the source has none.
            if (string.Compare(OtherSpareName, itemSource.OtherSpareName) != 0 || OtherSpareUnit != itemSource.OtherSpareUnit)
            {
                // The cast needs the source to have a free-text unit; a null OtherSpareUnit throws
                // InvalidOperationException.
                SetOtherSpare(itemSource.OtherSpareName, (UnitValue)itemSource.OtherSpareUnit);
                result = true;
            }

            #region InventoryRecord
            // When only one side has an inventory record, the source's record object itself is
            // assigned (or null), so both items then refer to the same record.
            if (_entity.InventoryRecord == null && itemSource._entity.InventoryRecord != null || _entity.InventoryRecord != null && itemSource._entity.InventoryRecord == null)
            {
                _entity.InventoryRecord = itemSource._entity.InventoryRecord;
                RaisePropertyChanged(() => NumberReceipt);
                RaisePropertyChanged(() => DateReceipt);
                result = true;
            }
            else if (_entity.InventoryRecord != null && itemSource._entity.InventoryRecord != null)
            {
                // Both records exist here, so the getters return the records' values and .Value
                // cannot be null.
                if (NumberReceipt.Value.CompareTo(itemSource.NumberReceipt.Value) != 0)
                {
                    NumberReceipt = itemSource.NumberReceipt;
                    RaisePropertyChanged(() => NumberReceipt);
                    result = true;
                }
                if (DateReceipt.Value.CompareTo(itemSource.DateReceipt.Value) != 0)
                {
                    DateReceipt = itemSource.DateReceipt;
                    RaisePropertyChanged(() => DateReceipt);
                    result = true;
                }
            }
            #endregion
            // Compares the entity fields directly, bypassing the record routing and the Closed
            // fallback of the NumberReceipt getter.
            if ((_entity.NumberReceipt == null && itemSource._entity.NumberReceipt != null ||
               _entity.NumberReceipt != null && itemSource._entity.NumberReceipt == null) ||
               (_entity.NumberReceipt != null && itemSource._entity.NumberReceipt != null && _entity.NumberReceipt.Value.CompareTo(itemSource._entity.NumberReceipt.Value) != 0))
            {
                _entity.NumberReceipt = itemSource._entity.NumberReceipt;
                RaisePropertyChanged(() => NumberReceipt);
                result = true;
            }
            // Same direct comparison for the entity's own receipt date.
            if ((_entity.DateReceipt == null && itemSource._entity.DateReceipt != null ||
               _entity.DateReceipt != null && itemSource._entity.DateReceipt == null) ||
               (_entity.DateReceipt != null && itemSource._entity.DateReceipt != null && _entity.DateReceipt.Value.CompareTo(itemSource._entity.DateReceipt.Value) != 0))
            {
                _entity.DateReceipt = itemSource._entity.DateReceipt;
                RaisePropertyChanged(() => DateReceipt);
                result = true;
            }
            return result;
            #endregion            
        }
        // перегрузка для UI без исходного, то есть со сравнением заполнения его свойств
        public bool CompareInitialDataForEditing(UI_SpareOrderItem itemSource)
        {
            #region Error_PropertyCompare
            // сравнение общих свойств
            if (Number.CompareTo(itemSource.Number) != 0) return false;
            // Blank text (null, empty or whitespace) on both sides counts as equal and is skipped.
            // Example: null against "  " passes; null against "x" returns false.
            if (!string.IsNullOrWhiteSpace(Note) || !string.IsNullOrWhiteSpace(itemSource.Note))
                if (string.Compare(Note, itemSource.Note) != 0) return false;
            // Null against a value is a mismatch; two values must be numerically equal.
            if ((NumberConfirm == null && itemSource.NumberConfirm != null ||
                NumberConfirm != null && itemSource.NumberConfirm == null) ||
                (NumberConfirm != null && itemSource.NumberConfirm != null && NumberConfirm.Value.CompareTo(itemSource.NumberConfirm.Value) != 0)) return false;
            if (!string.IsNullOrWhiteSpace(CommentForShip) || !string.IsNullOrWhiteSpace(itemSource.CommentForShip))
                if (string.Compare(CommentForShip, itemSource.CommentForShip) != 0) return false;
            if (!string.IsNullOrWhiteSpace(SuperintendentComment) || !string.IsNullOrWhiteSpace(itemSource.SuperintendentComment))
                if (string.Compare(SuperintendentComment, itemSource.SuperintendentComment) != 0) return false;
            if (!string.IsNullOrWhiteSpace(ProviderComment) || !string.IsNullOrWhiteSpace(itemSource.ProviderComment))
                if (string.Compare(ProviderComment, itemSource.ProviderComment) != 0) return false;
            if (!string.IsNullOrWhiteSpace(PerformerCompanyComment) || !string.IsNullOrWhiteSpace(itemSource.PerformerCompanyComment))
                if (string.Compare(PerformerCompanyComment, itemSource.PerformerCompanyComment) != 0) return false;
            // Type is compared before the spare identity, so the switch below can check only the
            // fields of the shared kind.
            if (Type != itemSource.Type) return false;
            if (Status != itemSource.Status) return false;
            // сравнение отдельных полей
            if (IdObject != itemSource.IdObject) return false;
            // Type None has no spare identity and skips this check.
            switch (Type)
            {
                case ItemType.SpareLib:
                    if (_entity.IdSpare_Ship != itemSource._entity.IdSpare_Ship) return false;
                    break;
                case ItemType.SpareOther:
                    if (string.Compare(OtherSpareName, itemSource.OtherSpareName) != 0 || OtherSpareUnit != itemSource.OtherSpareUnit) return false;
                    break;
            }

            // Uses the derived getters, so a Closed item without receipt data compares as 0 and an
            // item with an inventory record compares by the record's values.
            if ((NumberReceipt == null && itemSource.NumberReceipt != null ||
               NumberReceipt != null && itemSource.NumberReceipt == null) ||
               (NumberReceipt != null && itemSource.NumberReceipt != null && NumberReceipt.Value.CompareTo(itemSource.NumberReceipt) != 0)) return false;
            if ((DateReceipt == null && itemSource.DateReceipt != null ||
               DateReceipt != null && itemSource.DateReceipt == null) ||
               (DateReceipt != null && itemSource.DateReceipt != null && DateReceipt.Value.CompareTo(itemSource.DateReceipt) != 0)) return false;
            return true;
            #endregion            
        }
        /// <summary>
        /// Fills this item from itemSource when copying a requisition. Spare and object data take
        /// one of two paths, chosen by the target ship and the kind of source spare; note and
        /// quantity are always copied, comments only on request.
        /// </summary>
        public void CopyItemForCopyReq(UI_SpareOrderItem itemSource, bool isCopyToOtherShip, bool isCopyWhithComment, int? idShip)
        {
            #region copySpare
            // для Company с отдельной сущности запчасти
            if (isCopyToOtherShip && (itemSource.IdObject != null || (itemSource.OtherSpareName == null) ))
            {
                // если есть сущность запчасти ИСТОЧНИКА, заполняем его данными 
                // этот способ, зтобы объект не создавался, если нет нужного PMS_Spare_Ship
                _entity.SpareLib = itemSource.SpareLib; 
                // Looks up the target ship's spare for the source's catalogue entry; when none is
                // found, IdSpare_Ship and Type are left as they were, although SpareLib is already
                // set.
                PMS_Spare_Ship spareShip = PMS_Spare_Ship.GetForShipByCatalogueSpare(idShip, itemSource.SpareLib);
                if (spareShip != null)
                {
                    _entity.IdSpare_Ship = spareShip.Id;
                    defineType();
                }                
                // в остальных случаях не надо заполнять, кроме комментариев
            }
            else // для Ship-то, что и со всей копией,  и для Company-копии на тот же борт
            {
                // Same ship: the object and store item are reused as they are.
                IdObject = itemSource.IdObject;
                Object = itemSource.Object;
                if (itemSource.IdSpare_Ship != null)
                {
                    SetSpareLib(itemSource.SpareLib, (int)itemSource.IdSpare_Ship);
                    StoreItem = itemSource.StoreItem;
                }
                // The free-text spare is copied only when the source has no object.
                if (itemSource.IdObject == null && itemSource.OtherSpareName != null)
                {
                    SetOtherSpare(itemSource.OtherSpareName, (UnitValue)itemSource.OtherSpareUnit);
                }
            }              
            #endregion
            // Status, confirmed quantity and receipt data are not copied.
            Note = itemSource.Note;
            Number = itemSource.Number;
            // комментарии приходят только для Company, но поля Comment для Ship могут быть и не null и копируем везде. 
            if (BaseLib.AppManager.CommonInfo.Module_IsTypeCompany && isCopyWhithComment)
            {
                SuperintendentComment = itemSource.SuperintendentComment;
                ProviderComment = itemSource.ProviderComment;
                PerformerCompanyComment = itemSource.PerformerCompanyComment;
                CommentForShip = itemSource.CommentForShip;
            }
        }
        // для получения деталей по Id
        public void LoadChangeInfo()
        {
            // Passes true for both of the entity's load flags.
            _entity.LoadChangeInfo(true, true);
        }
        /// <summary>
        /// Builds wrappers for the entity's files only when the entity load succeeds; on failure
        /// Files keeps its previous value and false is returned.
        /// </summary>
        public bool LoadFiles(bool useForEdit)
        {
            var files = new List<UI_FileItem<PMS_SpareOrderItemFileInfo>>();
            if (_entity.LoadFiles(useForEdit, false))
            {
                foreach (var fileInfo in _entity.Files)
                    files.Add(new UI_FileItem<PMS_SpareOrderItemFileInfo>(fileInfo));
                // A new list is assigned, so the Files setter raises its notification.
                Files = files;
                return true;
            }
            else return false;
        }
        public override string ToString()
        {
            // May return null when Type is None.
            return SpareName;
        }
        #endregion 
        #region IDataErrorInfo
        /// <summary>
        /// Returns null for a valid field or a column that is not validated, otherwise the
        /// validator's message. Department is required only for pending items; Number must lie
        /// between 0 and decimal.MaxValue.
        /// </summary>
        public override string this[string columnName] 
        {
            get {
                switch (columnName)
                {
                    case "IdRequisitionDepartment":
                        return IsPendingItem ? ValidatorVM.SelectedId_CheckOnEmpty(IdRequisitionDepartment) : null;
                    case "Number":
                        return ValidatorVM.Decimal_CheckOnInRange(Number, 0, decimal.MaxValue, false);
                }
                // In a Ship module, the receipt quantity is validated only once the line is
                // Closed.
                if (BaseLib.AppManager.CommonInfo.Module_IsShip)
                {
                    switch (columnName)
                    {
                        case "NumberReceipt":
                            if (Status != OrderItemStatus.Closed) return null;
                            var errorMsg = ValidatorVM.CheckOnNull(NumberReceipt);
                            if (errorMsg != null) return errorMsg;
                            // The cast is reached only after the null check above has passed.
                            return ValidatorVM.Decimal_CheckOnInRange((decimal)NumberReceipt, 0, decimal.MaxValue, false);
                    }
                }
                // In a Company module, the confirmed quantity is required only while the line is
                // in Delivery or Confirmed.
                if (BaseLib.AppManager.CommonInfo.Module_IsCompany)
                {
                    switch (columnName)
                    {
                        case "NumberConfirm":
                            if (Status != OrderItemStatus.Delivery && Status != OrderItemStatus.Confirmed) return null;
                            var errorMsg = ValidatorVM.CheckOnNull(NumberConfirm);
                            if (errorMsg != null) return errorMsg;
                            return ValidatorVM.Decimal_CheckOnInRange((decimal)NumberConfirm, 0, decimal.MaxValue, false);
                    }
                }
                return null;                
            }
        }
        #endregion

        /// <summary>
        /// Two unsaved items (both Id 0) are equal when their IndexNum values match; every other
        /// case is left to the base equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is UI_SpareOrderItem && this.Id == 0 && (obj as UI_SpareOrderItem).Id == 0)
                return IndexNum.Equals((obj as UI_SpareOrderItem).IndexNum);
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Delegates to the base hash.
            return base.GetHashCode();
        }

    }
}
