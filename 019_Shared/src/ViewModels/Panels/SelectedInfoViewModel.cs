using Microsoft.Practices.Prism.ViewModel;
using ViewModelBaseSolutions.Items;

namespace Shared.ViewModels.Panels
{
    /// <summary>
    /// How many items of a checked list are selected, out of all; kept up to date as items are
    /// checked and unchecked.
    /// </summary>
    public class SelectedInfoViewModel<T> : NotificationObject
    {
        private readonly ListCheckedItemViewModel<T> _list;

        public SelectedInfoViewModel(ListCheckedItemViewModel<T> list)
        {
            _list = list;
            foreach (var item in list)
                item.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "IsChecked")
                        RaisePropertyChanged(() => Selected);
                };
        }

        public int Selected
        {
            get { return _list.Selected; }
        }

        public int All
        {
            get { return _list.All; }
        }
    }
}
