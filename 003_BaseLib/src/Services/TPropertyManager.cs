/*
 * Compares, tests for emptiness and copies objects of type T through reflection over a chosen
 * property list. The list starts empty and must be filled by DefineAllSimplePropertieForManage or
 * AddPropertyToListForCopy; with an empty list any two objects count as equal, every object as
 * empty, and nothing is copied.
 */
using System;
using System.Reflection;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;

namespace BaseLib.Services
{
    public class TPropertyManager<T> where T : class
    {
        private List<PropertyInfo> _PropertyListForManage { get; set; }
        private Type _Type { get; set; }
        public TPropertyManager()
        {
            _Type = typeof(T);
            _PropertyListForManage = new List<PropertyInfo>();
        }

        public void DefineAllSimplePropertieForManage()
        {
            // Keeps writable properties whose type is a value type (enums and nullables included)
            // or string, dropping other classes and any enumerable: of int Id, string Name,
            // List<int> Items and a class-typed Child, only Id and Name stay. Replaces any earlier
            // list.
            _PropertyListForManage = _Type.GetProperties().Where(p => p.CanWrite &&
                                         (!(p.PropertyType.IsClass ||
                                         typeof(System.Collections.IEnumerable).IsAssignableFrom(p.PropertyType))
                                         || p.PropertyType == typeof(string)
                                         )
                                    ).ToList();
        }

        public void AddPropertyToListForCopy<F>(Expression<Func<F>> property)
        {
            // Only the member name in the lambda is used, looked up on T, so T must have a public
            // property of that name. Duplicates are allowed.
            PropertyInfo val = GetProperty<F>(_Type, property);
            _PropertyListForManage.Add(val);
        }

        public bool IsEqualByProperties(T obj1,T obj2)
        {
            foreach (var val in _PropertyListForManage)
            {
                object val1 = val.GetValue(obj1,null);
                object val2 = val.GetValue(obj2,null);
                if (!isEqual(val1, val2))
                    return false;
            }
            return true;
        }

        public bool IsEmptyByProperties(T obj)
        {
            foreach (var val in _PropertyListForManage)
            {
                object val1 = val.GetValue(obj, null);
                // Empty means equal to the default: 0, false or null; a string "" is not empty.
                object val2 = val.PropertyType.IsValueType ? Activator.CreateInstance(val.PropertyType) : null;
                if (!isEqual(val1, val2))
                    return false;
            }
            return true;
        }

        private static bool isEqual(object val1,object val2)
        {
            if (val1 == null && val2 == null)
                return true;
            else if ((val1 == null && val2 != null) )
                return false;
            // Equals on boxed values compares value types and strings by content; a non-null value
            // never equals null.
            return val1.Equals(val2);
        }
        public bool CopyProperties(T objFrom, T objTo, bool copyPropertyOnlyIfDiffers)
        {
            bool res = false;
            foreach (var prop in _PropertyListForManage)
            {
                // |= keeps every property visited; the result is true if any was written, so
                // always true with copyPropertyOnlyIfDiffers false and a non-empty list.
                res |= this.copyField(objFrom, objTo, prop, copyPropertyOnlyIfDiffers);
            }
            return res;
        }

        private bool copyField(object objFrom, object objTo, PropertyInfo property, bool copyPropertyOnlyIfDiffers)
        {
            object val1 = property.GetValue(objFrom, null);
            object val2 = property.GetValue(objTo, null);
            if (!copyPropertyOnlyIfDiffers || !isEqual(val1,val2))
            {
                property.SetValue(objTo, val1, null);
                return true;
            }
            return false;
        }

        private static PropertyInfo GetProperty<F>(Type type, Expression<Func<F>> raiser)
        {
            var propName = ((MemberExpression)raiser.Body).Member.Name;
            return type.GetProperty(propName);
        }

    }
}
