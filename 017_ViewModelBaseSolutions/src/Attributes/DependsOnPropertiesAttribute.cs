using System;

namespace ViewModelBaseSolutions.Attributes
{
    /// <summary>
    /// Marks a computed property as depending on other properties of its object: when one of them
    /// is reported changed (NotificationObjectWithDataErrorInfo), the marked property is reported too.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DependsOnPropertiesAttribute : Attribute
    {
        public string[] PropertyNames { get; private set; }

        public DependsOnPropertiesAttribute(params string[] propertyNames)
        {
            PropertyNames = propertyNames;
        }
    }
}
