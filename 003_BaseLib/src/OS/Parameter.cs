/*
 * Name/value pair for reporting system details; an array value is flattened into one
 * comma-separated string, and ToString prints "Property: Value" with "NULL" for a missing value.
 */
using System;
using System.Linq;

namespace BaseLib.OS
{
    public class Parameter
    {
        public string Property { get; set; }
        public object Value { get; set; }

        public Parameter()
        { }
        public Parameter(string parameter,object value)
        {
            Property = parameter;
            if (value == null)
                return;
            // Example: new[] {1, 2, 3} becomes "1, 2, 3"; an empty array leaves Value null.
            if (value is Array)
            {
                var array = ((Array)value).Cast<object>().ToArray();
                if (array.Count() == 0)
                    return;
                string strValue = array[0].ToString();
                foreach (object obj in array.Skip(1))
                {
                    strValue = String.Format("{0}, {1}", strValue, obj);
                }
                Value = strValue;
            }
            else
                Value = value;
        }

        public override string ToString()
        {
            return String.Format("{0}: {1}", Property, Value!=null?Value.ToString():"NULL");
        }
    }
}
