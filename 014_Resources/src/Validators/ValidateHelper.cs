using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Resources.Validators
{
    /// <summary>
    /// Checks the binding validation of a part of a window: an element and everything inside it.
    /// </summary>
    public static class ValidateHelper
    {
        /// <summary>
        /// Whether the element or anything inside it has a validation error. With updateSource
        /// every binding first writes its value back, so fields never touched are checked too.
        /// </summary>
        public static bool HasErrors(this DependencyObject element, bool updateSource = false)
        {
            if (element == null)
                return false;
            bool hasErrors = false;
            foreach (var item in SelfAndDescendants(element))
            {
                if (updateSource)
                {
                    var values = item.GetLocalValueEnumerator();
                    while (values.MoveNext())
                    {
                        var expression = BindingOperations.GetBindingExpression(item, values.Current.Property);
                        if (expression != null && !values.Current.Property.ReadOnly)
                            expression.UpdateSource();
                    }
                }
                hasErrors |= Validation.GetHasError(item);
            }
            return hasErrors;
        }

        /// <summary>
        /// Checks the element of type T named elementName inside the container; false when there
        /// is none.
        /// </summary>
        public static bool HasErrorsInTargetElement<T>(DependencyObject container, string elementName, bool updateSource) where T : FrameworkElement
        {
            var target = SelfAndDescendants(container).OfType<T>().FirstOrDefault(i => i.Name == elementName);
            return target != null && target.HasErrors(updateSource);
        }

        /// <summary>
        /// Asks hasErrors of every TElement inside the TContainer elements named groupName (the
        /// validation group) within the container. Every element is checked, even after an error.
        /// </summary>
        public static bool HasErrorsInAllTargetElements<TElement, TContainer>(DependencyObject container, string groupName, bool checkIsRequired, Func<TElement, bool, bool> hasErrors)
            where TElement : DependencyObject where TContainer : FrameworkElement
        {
            bool result = false;
            foreach (var group in SelfAndDescendants(container).OfType<TContainer>().Where(i => i.Name == groupName).ToList())
                foreach (var element in SelfAndDescendants(group).OfType<TElement>().ToList())
                    result |= hasErrors(element, checkIsRequired);
            return result;
        }

        /// <summary>
        /// Shows the text as a validation error on the control's bound value, so the control is
        /// marked as the bindings mark a wrong input.
        /// </summary>
        public static void SetError(FrameworkElement control, string errorText)
        {
            var property = new[] { TextBox.TextProperty, Selector.SelectedValueProperty, Selector.SelectedItemProperty,
                                   DatePicker.SelectedDateProperty, ContentControl.ContentProperty }
                .FirstOrDefault(p => BindingOperations.GetBindingExpression(control, p) != null);
            if (property == null)
            {
                property = FrameworkElement.TagProperty;
                BindingOperations.SetBinding(control, property, new Binding { Source = control.Tag });
            }
            var expression = BindingOperations.GetBindingExpression(control, property);
            Validation.MarkInvalid(expression, new ValidationError(new ExceptionValidationRule(), expression.ParentBinding, errorText, null));
        }

        private static IEnumerable<DependencyObject> SelfAndDescendants(DependencyObject root)
        {
            var seen = new HashSet<DependencyObject>();
            var stack = new Stack<DependencyObject>();
            stack.Push(root);
            while (stack.Count > 0)
            {
                var item = stack.Pop();
                if (item == null || !seen.Add(item))
                    continue;
                yield return item;
                if (item is Visual || item is System.Windows.Media.Media3D.Visual3D)
                    for (int i = VisualTreeHelper.GetChildrenCount(item) - 1; i >= 0; i--)
                        stack.Push(VisualTreeHelper.GetChild(item, i));
                foreach (var child in LogicalTreeHelper.GetChildren(item).OfType<DependencyObject>())
                    stack.Push(child);
            }
        }
    }
}
