/*
 * Wraps one object with a check mark for binding. Each IsChecked assignment raises its change
 * notification, even when the value is unchanged. ToString passes on the object's text, or null
 * for a null object.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace ViewModelBaseSolutions.Items
{
    /// <summary>
    /// Объект списка с отметкой (для привязки к CheckBox).
    /// </summary>
    public class CheckedItemViewModel<T> : NotificationObject
    {
        private bool _IsChecked;

        public T ItemObject { get; private set; }

        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        public CheckedItemViewModel(T itemObject, bool isChecked)
        {
            ItemObject = itemObject;
            // The field is set directly, so the initial mark raises no notification.
            _IsChecked = isChecked;
        }

        public override string ToString()
        {
            return ItemObject != null ? ItemObject.ToString() : null;
        }
    }
}
