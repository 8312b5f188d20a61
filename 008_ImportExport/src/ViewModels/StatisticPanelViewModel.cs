/*
 * Holds one text for a statistics panel and raises a Prism property-change notification each time
 * it is set, so bound views refresh.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace ImportExport.ViewModels
{
    public class StatisticPanelViewModel : NotificationObject
    {
        private string _StatisticText;
        public string StatisticText
        {
            get { return _StatisticText; }
            set
            {
                _StatisticText = value;
                // The notification fires even when the new value equals the old one.
                RaisePropertyChanged(() => StatisticText);
            }
        }

        public StatisticPanelViewModel(string text)
        {
            // Assigned through the property, so the change notification also fires at
            // construction.
            StatisticText = text;
        }
    }
}
