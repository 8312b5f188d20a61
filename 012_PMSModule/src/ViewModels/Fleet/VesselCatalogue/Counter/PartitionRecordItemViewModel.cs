/*
 * Groups CounterRecordItemViewModel rows under a partition name. The named constructor starts an
 * empty observable collection. The parameterless constructor leaves both the name and the
 * collection null. IsEmptyCounterRecordList is a plain flag that callers set, with no change
 * notification.
 */
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Counter
{
    internal class PartitionRecordItemViewModel : NotificationObject
    {
        #region необходимые свойства
        private string _PartitionName;
        private ObservableCollection<CounterRecordItemViewModel> _CounterRecordItemVM;

        public string PartitionName
        {
            get { return _PartitionName; }
            private set
            {
                _PartitionName = value;
                RaisePropertyChanged(() => this.PartitionName);
            }
        }

        public ObservableCollection<CounterRecordItemViewModel> CounterRecordItemVM
        {
            get { return _CounterRecordItemVM; }
            // Replacing the whole collection raises a notification here. Adding or removing rows
            // relies on ObservableCollection's own events.
            set
            {
                _CounterRecordItemVM = value;
                RaisePropertyChanged(() => this.CounterRecordItemVM);
            }
        }

        /// <summary>
        /// Пустой список для раздела заполняется, если не выставлен итоговый фильтр с "галочкой"
        ///содержащей данный раздел
        /// </summary>
        public bool IsEmptyCounterRecordList { get; set; }
        #endregion

        public PartitionRecordItemViewModel()
        {
        }

        public PartitionRecordItemViewModel(string partitionName)
        {
            this.PartitionName = partitionName;
            this.CounterRecordItemVM = new ObservableCollection<CounterRecordItemViewModel>();
        }
    }
}
