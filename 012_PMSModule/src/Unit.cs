/*
 * Pairs each UnitValue with a display name from UnitConverter. GetValues builds one item per enum
 * member, sorted by numeric value.
 */
using DBServices;
using System.Collections.Generic;
using System.Linq;

namespace PMSModule
{
    class Unit
    {
        public UnitValue Value { get; set; }

        public string UnitName
        {
            get
            {
                // The name is computed by a new converter on each read, so it follows any change
                // to Value.
                return new UnitConverter().Convert(Value, typeof(UnitValue), null, null).ToString();
            }
        }

        public Unit(UnitValue unit)
        {
            Value = unit;
        }

        public static List<Unit> GetValues()
        {
            var _list = new List<Unit>();
            foreach (UnitValue v in System.Enum.GetValues(typeof(UnitValue)))
                _list.Add(new Unit(v));

            var orderedList = _list.OrderBy(i => i.Value).ToList();
            return orderedList;
        }
    }
}
