/*
 * Gives the ship-owned log record loader what it needs for counter log records. Its export query
 * fetches each record together with its change-info record and its counter, and each raw row is
 * wrapped in a PMS_CounterLogRecord.
 */
namespace DBServices.EI.EntityLoaders.PMS.LogRecord
{
    using System.Linq;
    using DBServices.EDM;
    using DBServices.PMS;
    using DBServices.UsualEntity;

    internal class PMS_CounterLogRecordLoader : EI.EntityLoaders.ILoaders.ILogRecordOwnedByShipLoader<DBServices.PMS.PMS_CounterLogRecord, pms_CounterLogRecord>
    {
        protected override IQueryable<pms_CounterLogRecord> GetForExportToCompany(MainContext context)
        {
            // Both Include calls load the related rows in the same query as the records.
            return context.pms_CounterLogRecords.Include(ChangeInfoRecord.EntityName).Include(PMS_Counter.EntityName);
        }

        protected override DBServices.PMS.PMS_CounterLogRecord CreateEntity(pms_CounterLogRecord c_entity)
        {
            return new PMS_CounterLogRecord(c_entity);
        }
    }
}
