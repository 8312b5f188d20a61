/*
 * Wraps the name/value pairs gathered from WMI and exposes chosen entries as strings by name.
 * CurrentOS fills the version, bitness and OSVersion fields after construction. Properties is kept
 * as the list passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BaseLib.OS
{
    public class OperatingSystem
    {
        private const string OS_SERIAL_NUMBER = "SerialNumber";
        private const string OS_CAPTION = "Caption";
        private const string OS_VERSION = "Version";
        private const string OS_SP_VERSION = "CSDVersion";
        /// <summary>
        /// Параметры ОС 
        /// </summary>
        public List<Parameter> Properties { get; set; }
        /// <summary>
        /// ОС
        /// </summary>
        public OSVersion OS { get; internal set; }
        /// <summary>
        /// Наименование ОС
        /// </summary>
        public String Name { get { return GetPropertyValueString(OS_CAPTION); } }
        /// <summary>
        /// Версия ОС
        /// </summary>
        public String Version { get { return GetPropertyValueString(OS_VERSION); } }
        /// <summary>
        /// Сервис пак ОС
        /// </summary>
        public String SP { get { return GetPropertyValueString(OS_SP_VERSION); } }
        /// <summary>
        /// Является ли ОС 64 разрядной
        /// </summary>
        public bool Is64BitOperatingSystem { get; internal set; }
        /// <summary>
        /// Версия ОС
        /// </summary>
        public Version VersionOS { get; internal set; }

        public OperatingSystem(List<Parameter> parameters)
        {
            Properties = parameters;
        }

        public object GetPropertyValue(String propertyName)
        {
            if (Properties == null) return null;
            // Names are matched with a case-sensitive culture comparison. SingleOrDefault throws
            // InvalidOperationException if two entries share the name, as happens when more than
            // one WMI instance was read.
            Parameter par = Properties.SingleOrDefault(i => i.Property.CompareTo(propertyName) == 0);
            return par != null ? par.Value : null;
        }

        public string GetPropertyValueString(String propertyName)
        {
            object res = GetPropertyValue(propertyName);
            // Returns null both when the name is absent and when its stored value is null.
            return res != null ? res.ToString() : null;
        }

        public String GetSerialNumber()
        {
            return GetPropertyValueString(OS_SERIAL_NUMBER);
        }

        public override string ToString()
        {
            // Missing parts format as empty text, so a null SP leaves "Name (Version) " with a
            // trailing space.
            return String.Format("{0} ({1}) {2}", Name, Version, SP);
        }
    }
}
