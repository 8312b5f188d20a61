/*
 * Wraps each ADEPeriodVariantValue enum member with a display name. PeriodName gets that name on
 * every read by passing Value through a new ADEPeriodVariantConverter, and GetValues builds one
 * wrapper per member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace ImportExport
{
    class ADEPeriodVariant
    {
        public ADEPeriodVariantValue Value { get; set; }

        public string PeriodName
        {
            get
            {
                return new UI.UIViewRules.ADEPeriodVariantConverter().Convert(Value, typeof(DBServices.UnitValue), null, null).ToString();
            }
        }

        public ADEPeriodVariant(ADEPeriodVariantValue variant)
        {
            Value = variant;
        }

        public static List<ADEPeriodVariant> GetValues()
        {
            var list = new List<ADEPeriodVariant>();
            foreach (var year in Enum.GetValues(typeof(ADEPeriodVariantValue)))
                list.Add(new ADEPeriodVariant((ADEPeriodVariantValue)year));
            // The list is sorted by the enum's underlying value, not by declaration order or
            // display name.
            return list.OrderBy(i => i.Value).ToList<ADEPeriodVariant>();
        }
    }
}
