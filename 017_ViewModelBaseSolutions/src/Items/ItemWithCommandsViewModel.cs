using Microsoft.Practices.Prism.Commands;

namespace ViewModelBaseSolutions.Items
{
    /// <summary>
    /// Строка списка: объект и команды, которые показываются в строке (кнопки строки привязаны к
    /// Commands[0], Commands[1] ...).
    /// </summary>
    public class ItemWithCommandsViewModel<T>
    {
        public T ItemObject { get; private set; }

        public DelegateCommand[] Commands { get; private set; }

        public ItemWithCommandsViewModel(T itemObject, params DelegateCommand[] commands)
        {
            ItemObject = itemObject;
            Commands = commands;
        }

        public override string ToString()
        {
            return ItemObject != null ? ItemObject.ToString() : null;
        }
    }
}
