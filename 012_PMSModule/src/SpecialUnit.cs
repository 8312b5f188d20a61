/*
 * Pairs a SpecialUnitValue with its display name from SpecialUnitConverter. GetValues offers only
 * the HourMinute and HourMinuteSecond units as selectable items.
 */
using DBServices;
using System.Collections.Generic;
using System.Linq;

namespace PMSModule
{
    class SpecialUnit
    {
        public SpecialUnitValue Value { get; set; }

        public string SpecialUnitName
        {
            get
            {
                return new SpecialUnitConverter().Convert(Value, null, null, null).ToString();
            }
        }

        public SpecialUnit(SpecialUnitValue unit)
        {
            Value = unit;
        }

        public static List<SpecialUnit> GetValues()
        {
            var _list = new List<SpecialUnit>();
            _list.Add(new SpecialUnit(SpecialUnitValue.HourMinute));
            _list.Add(new SpecialUnit(SpecialUnitValue.HourMinuteSecond));
            // Sorting by enum value makes the list order depend on the values themselves, not on
            // the order in which they were added above.
            var orderedList = _list.OrderBy(i => i.Value).ToList();
            return orderedList;
        }
    }
}
