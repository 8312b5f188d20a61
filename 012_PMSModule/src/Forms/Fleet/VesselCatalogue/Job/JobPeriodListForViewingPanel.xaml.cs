/*
 * Shows the job periods the user has checked, sorted by counter name. Assigning JobPeriodTypeList
 * rebuilds the displayed list.
 */
using DBServices;
using PMSModule.UIEntities;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UI;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job {
    /// <summary>
    /// Логика взаимодействия для JobPeriodListForViewingPanel.xaml
    /// </summary>
    public partial class JobPeriodListForViewingPanel : UserControl{
        private List<UI_JobPeriodTypeCheckedItem> _JobPeriodTypeList;
        public List<UI_JobPeriodTypeCheckedItem> JobPeriodTypeList {
            get { return _JobPeriodTypeList; }
            // Changing IsChecked on items of an already assigned list does not refresh the view;
            // the list must be assigned again.
            set { _JobPeriodTypeList = value; LoadPeriodLists(); }
        }
        public List<UI_JobPeriodTypeCheckedItem> CurrentJobPeriodList {
            // The cast holds because LoadPeriodLists assigns a List.
            get { return (List<UI_JobPeriodTypeCheckedItem>)PeriodList.ItemsSource; }
            set { PeriodList.ItemsSource = value; }
        }

        public JobPeriodListForViewingPanel() {
            InitializeComponent();
        }


        private void LoadPeriodLists(UI_JobPeriodTypeCheckedItem selectPeriod = null) {
            // A null list leaves the items currently shown unchanged.
            if (JobPeriodTypeList == null) return;
            CurrentJobPeriodList = JobPeriodTypeList.Where(p => p.IsChecked).OrderBy(p => p.Period.CounterName).ToList();
            // selectPeriod is null in this class's call, because the setter passes no argument.
            PeriodList.ScrollIntoView(selectPeriod);
        }
    }
}
