/*
 * Adds row commands to a checked item. The array is stored as given, so items built from one array
 * share the same command instances.
 */
using Microsoft.Practices.Prism.Commands;

namespace ViewModelBaseSolutions.Items
{
    /// <summary>
    /// Объект списка с отметкой и командами строки.
    /// </summary>
    public class CheckedItemWithCommandsViewModel<T> : CheckedItemViewModel<T>
    {
        public DelegateCommand[] Commands { get; private set; }

        public CheckedItemWithCommandsViewModel(T itemObject, bool isChecked, params DelegateCommand[] commands)
            : base(itemObject, isChecked)
        {
            Commands = commands;
        }
    }
}
