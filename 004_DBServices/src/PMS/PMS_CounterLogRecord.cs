using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.ComponentModel;
using DBServices.UsualEntity;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.PMS;
using DBServices.HSEQ;
using DBServices.MRV;
using DBServices.Services;

namespace DBServices.PMS
{
    /// <summary>
    /// Запись лога счетчиков
    /// </summary>
    public class PMS_CounterLogRecord : PMS_ChangingLogRecord<pms_CounterLogRecord>, PMS_INotRequiredAcceptByCompany, PMS_IIsOwnedByShip, PMS_ICanExportToCompany
    {
        #region Fields
        private ChangeInfoRecord _ChangeInfo;
        private PMS_Counter _Counter;
        private decimal _Increase;
        #endregion // Fields

        internal static string EntitySetName { get { return "pms_CounterLogRecords"; } }
        internal static string EntityName { get { return "pms_CounterLogRecord"; } }

        #region Properties
        /// <summary>
        /// Дата снятия показаний
        /// </summary>
        public DateTime ReadoutDate
        {
            get { return _entity.ReadoutDate; }
            set
            {
                _entity.ReadoutDate = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ReadoutDate"));
            }
        }
        
        /// <summary>
        /// Указатель на счетчик
        /// </summary>
        public int IdCounter
        {
            get { return _entity.IdCounter; }
            set
            {
                _entity.IdCounter = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IdCounter"));
            }
        }

        /// <summary>
        /// Значение счетчика
        /// </summary>
        public decimal Value
        {
            get { return _entity.Value; }
            set
            {
                _entity.Value = value;
                // Writing Value recomputes Increase, and writing Increase recomputes Value. Each
                // writes the other's backing field directly, so they do not loop.
                CountIncreaseFromNewValue();
                RaisePropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// Флаг сброса счетчика
        /// </summary>
        public bool IsReset
        {
            get { return _entity.IsReset; }
            set
            {
                _entity.IsReset = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsReset"));
            }
        }

        /// <summary>
        /// Номер записи показаний, присваеваемый компанией
        /// </summary>
        public int? RecordNumber
        {
            get { return _entity.RecordNumber; }
            set
            {
                _entity.RecordNumber = value;
                RaisePropertyChanged(() => RecordNumber);
            }
        }

        /// <summary>
        /// Указатель на владельца
        /// </summary>
        public int? IdShip
        {
            // Ownership is not stored on the record, and any access throws.
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Увеличение показаний счетчика
        /// </summary>
        public decimal Increase
        {
            get
            {
                return _Increase;
            }
            set
            {
                _Increase = value;
                RaisePropertyChanged(() => Increase);

                // LastLogRecord and Counter must be set before Increase is assigned. Otherwise the
                // increase becomes the whole value.
                AddIncreaseToValue();
            }
        }

        /// <summary>
        /// Счетчик
        /// </summary>
        public PMS_Counter Counter
        {
            get
            {
                if (_Counter == null)
                {
                    if (this._entity.pms_CounterReference.IsLoaded)
                        _Counter = new PMS_Counter(_entity.pms_Counter);
                }
                return _Counter;
            }
            set { _Counter = value; OnPropertyChanged(new PropertyChangedEventArgs("Counter")); }
        }

        /// <summary>Последняя запись лога счетчика</summary>
        PMS_CounterLogRecord lastLogRecord;
        /// <summary>Последняя запись лога счетчика</summary>
        public PMS_CounterLogRecord LastLogRecord
        {
            get { return lastLogRecord; }
            set { lastLogRecord = value; }
        }
        #endregion //Properties

        #region Construct & Load
        /// <summary>
        /// Конструктор нового объекта
        /// </summary>
        public PMS_CounterLogRecord()
            : base(EntitySetName)
        {
            this._entity = new pms_CounterLogRecord();
        }

        /// <summary>
        /// Конструктор существующего объекта, установленного в БД
        /// </summary>
        /// <param name="id">Идентификатор записи лога</param>
        public PMS_CounterLogRecord(int id)
            : base(EntitySetName, id)
        {
        }

        /// <summary>
        /// Конструктор существующего объекта (для списка)
        /// </summary>
        /// <param name="entity">Запись лога</param>
        internal PMS_CounterLogRecord(pms_CounterLogRecord entity)
            : base(EntitySetName, entity)
        {
        }

        /// <summary>
        /// Инициализация объекта
        /// </summary>
        /// <param name="id">Идентификатор записи лога</param>
        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.pms_CounterLogRecords.Where(item => item.Id == id).First();
        }

        /// <summary>Получить объект с типом, производным от MainEntity</summary>
        public override T SelfConstructor<T>()
        {
            return new PMS_CounterLogRecord() as T;
        }
        #endregion //Construct & Load

        #region Methods
        /// <summary>Прибавить увеличение показаний  к значению (и ld дополнительной обработкой для специальных счетчиков)</summary>
        private void AddIncreaseToValue()
        {
            // For special counters, the fraction of the previous reading is dropped before adding.
            // For example, a previous value of 12.7 plus an increase of 3 gives 15, not 15.7.
            if (Counter != null && Counter.CounterType.IsSpecial)
                _entity.Value = LastLogRecord == null ? Increase : decimal.Floor(LastLogRecord.Value) + Increase;
            else
                _entity.Value = LastLogRecord == null ? Increase : LastLogRecord.Value + Increase;
            RaisePropertyChanged(() => Value);
        }

        /// <summary>Расчитать увеличение исходя из нового значения</summary>
        private void CountIncreaseFromNewValue()
        {
            // Для специальных счетчиков - принадлежащих к типу специальных или значения которых относятся к типу специальных
            if (Counter != null && Counter.CounterType.IsSpecial)
                _Increase = LastLogRecord == null ? Value : decimal.Floor(LastLogRecord.Value) <= Value ? Value - decimal.Floor(LastLogRecord.Value) : 0;
            else
                _Increase = LastLogRecord == null ? Value : LastLogRecord.Value <= Value ? Value - LastLogRecord.Value : 0;
            RaisePropertyChanged(() => Increase);
        }


        /// <summary>
        /// Получить записи лога счетчика за выбранный период
        /// </summary>
        /// <param name="counter">Счетчик</param>
        /// <param name="dateFrom">Дата начала периода</param>
        /// <param name="dateTo">Дата окончания периода</param>
        /// <returns>Список записей лога</returns>
        public static ObservableCollection<PMS_CounterLogRecord> GetForCounter(PMS_Counter counter, DateTime dateFrom, DateTime dateTo)
        {
            var result = new ObservableCollection<PMS_CounterLogRecord>();

            using (var context = CreateCurrentContext())
            {
                // Both date bounds are inclusive, so a reading dated exactly on either edge is
                // included.
                foreach (var record in context.pms_CounterLogRecords
                    .Where(item => item.IdCounter == counter.Id)
                    .Where(item => item.ReadoutDate >= dateFrom && item.ReadoutDate <= dateTo)
                    )
                    result.Add(new PMS_CounterLogRecord(record));
            }
            return result;
        }

        /// <summary>
        /// Получить записи лога счетчика за выбранный период
        /// </summary>
        /// <param name="counter">Счетчик</param>
        /// <returns>Список записей лога</returns>
        public static List<PMS_CounterLogRecord> GetForCounter(PMS_Counter counter)
        {
            var result = new List<PMS_CounterLogRecord>();

            using (var context = CreateCurrentContext())
            {
                foreach (var record in context.pms_CounterLogRecords
                    .Where(item => item.IdCounter == counter.Id)
                    )
                    result.Add(new PMS_CounterLogRecord(record));
            }
            return result;
        }

        /// <summary>
        /// Получить для счетчика последнюю запись лога показаний
        /// </summary>
        /// <param name="counter">Счетчик</param>
        /// <returns>Список записей лога</returns>
        public static PMS_CounterLogRecord GetLastRecordForCounter(PMS_Counter counter)
        {
            using (var context = CreateCurrentContext())
            {
                // "Last" means the highest Id, not the latest ReadoutDate. This assumes records
                // are inserted in reading order.
                var record = context.pms_CounterLogRecords.Where(item => item.IdCounter == counter.Id).OrderByDescending(item => item.Id).FirstOrDefault();
                if (record == null) return null;

                // Counter is attached so the special-counter rules apply without loading the
                // reference.
                return new PMS_CounterLogRecord(record) { Counter = counter };
            }
        }

        /// <summary>
        /// Получить значение счетчика на определенную дату
        /// </summary>
        /// <param name="counter">Счетчик</param>
        /// <param name="dateTo">Дата, на которую нужно получить значения счетчика</param>
        /// <returns>Список записей лога</returns>
        public static decimal? GetCountersLastRecordForData(PMS_Counter counter, DateTime dateTo)
        {
            using (var context = CreateCurrentContext())
            {
                var record = context.pms_CounterLogRecords
                                         .Where(item => item.IdCounter == counter.Id)
                                        .Where(item => item.ReadoutDate <= dateTo)
                                        .OrderByDescending(item => item.Id).FirstOrDefault();
                if (record == null) return null;

                return record.Value;
            }
        }

        /// <summary>
        /// Получить увеличение значения счетчика за период
        /// </summary>
        /// <param name="counter">Счетчик</param>
        /// <param name="dateFrom">Дата начала периода</param>
        /// <param name="dateTo">Дата окончания периода</param>
        /// <returns>Список записей лога</returns>
        public static decimal? GetCountersValueForPeriod(PMS_Counter counter, DateTime dateFrom, DateTime dateTo)
        {
            using (var context = CreateCurrentContext())
            {
                var records = context.pms_CounterLogRecords
                    .Where(item => item.IdCounter == counter.Id)
                    .Where(item => item.ReadoutDate >= dateFrom && item.ReadoutDate <= dateTo);

                // Returns null when the period has no readings, so callers can tell that apart
                // from an increase of zero.
                if (records.FirstOrDefault() == null) return null;
                var lastRecord = records.OrderByDescending(item => item.Id).FirstOrDefault();

                // If any reading in the period is a reset, the period's total is the last value.
                // This counts from zero after the reset. For example, a reset followed by a last
                // value of 40 gives 40.
                var resetedRecord = records.Where(item => item.IsReset == true).OrderByDescending(item => item.Id).FirstOrDefault();
                if (resetedRecord != null)
                    return lastRecord != null ? lastRecord.Value : 0;

                var prevRecords = context.pms_CounterLogRecords
                    .Where(item => item.IdCounter == counter.Id)
                    .Where(item => item.ReadoutDate < dateFrom);

                // With no earlier reading, the counter is taken to have started at zero. The last
                // value is then the whole increase.
                if (prevRecords.FirstOrDefault() == null) return lastRecord != null ? lastRecord.Value : 0;

                var prevRecord = prevRecords.OrderByDescending(item => item.Id).FirstOrDefault();
                // The increase is the last value in the period minus the last value before it. For
                // example, 150 − 100 gives 50. This can be negative if the counter rolled over
                // without a reset flag.
                return (lastRecord != null ? lastRecord.Value : 0) - (prevRecord != null ? prevRecord.Value : 0);
            }
        }

        #endregion //Methods
    }
}
