/*
 * Wraps each FileOwnerTypeVariant value with a display name from FileOwnerTypeConverter, so that
 * GetValues can offer every member of the enum as a list item in declaration order.
 */
using DBServices.PMS;
using System.Collections.Generic;

namespace PMSModule
{
    class FileOwner
    {
        public FileOwnerTypeVariant Type { get; set; }

        public string TypeName
        {
            get
            {
                // A new converter is made on each read, so the name always follows the current
                // Type.
                return new FileOwnerTypeConverter().Convert(Type, typeof(FileOwnerTypeVariant), null, null).ToString();
            }
        }

        public FileOwner(FileOwnerTypeVariant value)
        {
            Type = value;
        }

        public static List<FileOwner> GetValues()
        {
            var _list = new List<FileOwner>();
            foreach (FileOwnerTypeVariant v in System.Enum.GetValues(typeof(FileOwnerTypeVariant)))
                _list.Add(new FileOwner(v));
            return _list;
        }
    }
}
