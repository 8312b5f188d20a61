/*
 * Binding wrapper around a store inventory record: editable properties write straight into the
 * wrapped entity and raise change notifications, while quantities, links and the job are read-only
 * views of it. The requisition is wrapped lazily, and LoadChangeInfo asks PMSModuleManager to fill
 * the entity's change info before notifying bindings.
 */
using System;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using PMSModule.UI.Requisition;

namespace PMSModule.UIEntities
{
    public class UI_StoreInventoryRecord : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        /// <summary>
        /// Every property reads or writes this entity, so changes made here are visible to whoever
        /// holds the object returned by GetEntity.
        /// </summary>
        private PMS_StoreInventoryRecord _entity { get; set; }

        #region Information
        public int Id
        {
            get { return _entity.Id; }
            set
            {
                _entity.Id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        public String Note
        {
            get { return _entity.Note; }
            set
            {
                _entity.Note = value;
                RaisePropertyChanged(() => Note);
            }
        }

        public bool IsConsumption
        {
            get { return _entity.IsConsumption; }
            set
            {
                _entity.IsConsumption = value;
                RaisePropertyChanged(() => IsConsumption);
            }
        }

        public DateTime Date
        {
            get { return _entity.Date; }
            set
            {
                _entity.Date = value;
                RaisePropertyChanged(() => Date);
            }
        }

        /// <summary>
        /// The quantities have no setters here; they can only change on the entity itself.
        /// </summary>
        public decimal Number
        {
            get { return _entity.Number; }
        }

        public decimal? ReceptionNumber
        {
            get { return _entity.ReceptionNumber; }
        }

        public decimal? ConsumptionNumber
        {
            get { return _entity.ConsumptionNumber; }
        }

        /// <summary>
        /// A record counts as consumed by a job when it carries a job history record id, and as
        /// received by a requisition when it carries a spare order item id.
        /// </summary>
        public bool IsConsumptionByJob
        {
            get { return _entity.IdJobHistoryRecord.HasValue; }
        }

        public bool IsReceptionByRequisition
        {
            get { return _entity.IdSpareOrderItem.HasValue; }
        }

        public IChangeInfo ChangeInfo
        {
            get { return _entity.ChangeInfoForViewing; }
        }

        public PMS_Job Job
        {
            get { return _entity.Job; }
        }

        private UI_Requisition _SpareRequisition;
        public UI_Requisition SpareRequisition
        {
            get
            {
                // The wrapper is built once and cached, so later changes to the entity's
                // requisition are not picked up; a null requisition is checked again on every
                // read.
                if (_SpareRequisition == null && _entity.SpareRequisition != null)
                    _SpareRequisition = new UI_Requisition(_entity.SpareRequisition);
                return _SpareRequisition;
            }
        }

        public Ship Ship
        {
            get { return _entity.Ship; }
        }
        #endregion

        /// <summary>
        /// A new empty entity is created so that every property has something to read.
        /// </summary>
        public UI_StoreInventoryRecord() =>
            SetEntity(new PMS_StoreInventoryRecord());

        public UI_StoreInventoryRecord(PMS_StoreInventoryRecord entity) => SetEntity(entity);

        private void SetEntity(PMS_StoreInventoryRecord entity) => _entity = entity;

        public PMS_StoreInventoryRecord GetEntity() => _entity;

        /// <summary>
        /// Loads without the last exchange package. ChangeInfo is raised whatever the result, so
        /// bindings always re-read it.
        /// </summary>
        public Boolean LoadChangeInfo()
        {
            Boolean result =
                PMSModuleManager.LoadChangeInfo<PMS_StoreInventoryRecord>(
                    _entity, false);

            RaisePropertyChanged(() => ChangeInfo);

            return result;
        }
    }
}
