/*
 * A serialized company-managed setting with two optional job statistic periods, in days and in
 * percent.
 */
namespace ImportExport.SerializableEntities {
  public class SerializableJobStatisticSetting: ManagedByCompany {
    public int? PeriodOfJobDataInputInDays { get; set; }
    public int? PeriodOfJobDataInputInPercent { get; set; }
  }
}
