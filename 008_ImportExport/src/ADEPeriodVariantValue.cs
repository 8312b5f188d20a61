/*
 * Names period choices whose numeric values are minutes, so var_720 is 12 * 60 (half a day) and
 * var_10080 is 7 * 24 * 60 (one week).
 */
using BaseLib;
using DBServices.EI.Export;
using ImportExport.Managers.ADE;
using ImportExport.SerializableEntities;

namespace ImportExport
{
    public enum ADEPeriodVariantValue
    {
        None = 0,
        var_10 = 10,
        var_30 = 30,
        var_60 = 60,
        var_720 = 12 * 60,
        var_1440 = 24 * 60,
        var_10080 = 7 * 24 * 60,
        var_21600 = 15 * 24 * 60,
        var_43200 = 30 * 24 * 60
    }
}
