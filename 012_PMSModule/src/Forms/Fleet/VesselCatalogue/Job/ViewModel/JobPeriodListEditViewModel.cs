using BaseLib.Services;
using DBServices.Services;
using PMSModule.UIEntities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;


namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.ViewModel
{
    /// <summary>
    /// Логика работы формы со списком наработок списка заданий.
    /// </summary>
    internal class JobPeriodListEditViewModel : NotifyPropertyChanged
    {
        private JobPeriodCollectionEditViewModel _CurrentJobPeriodList;
        /// <summary>
        /// Текущий список наработок списка заданий.
        /// </summary>
        public JobPeriodCollectionEditViewModel CurrentJobPeriodList
        {
            get => _CurrentJobPeriodList;
            private set
            {
                _CurrentJobPeriodList = value;
                RaisePropertyChanged(() => CurrentJobPeriodList);
            }
        }

        /// <summary>
        /// Список для добавления в список наработок, 
        /// наработок, если они еще не были добавлены.
        /// </summary>
        private ICollectionView _JobPeriodTypeForAddingList;

        /// <summary>
        /// Текущий список задания для, которого происходит добалвение, изменение наработок.
        /// </summary>
        public UI_IJob CurrentJob { get; private set; }

        /// <summary>
        /// Список для добавления в список наработок, 
        /// наработок, если они еще не были добавлены.
        /// </summary>
        public ICollectionView JobPeriodTypeForAddingList
        {
            get => _JobPeriodTypeForAddingList;
            private set
            {
                _JobPeriodTypeForAddingList = value;
                RaisePropertyChanged(()=> JobPeriodTypeForAddingList);
            }
        }

        /// <summary>
        /// Список наработок формы со списком наработок задания.
        /// </summary>
        public JobPeriodCollectionEditViewModel JobPeriodTypeList { get; private set; }

        /// <summary>
        /// Наработка которую нужно добавить.
        /// </summary>
        private UI_JobPeriodTypeCheckedItem SelectPeriodForAdding => JobPeriodTypeForAddingList.CurrentItem as UI_JobPeriodTypeCheckedItem;

        /// <summary>
        /// JobPeriodTypeList stays null until SetJobPeriodTypeList is called. Until then
        /// LoadPeriodLists does nothing, and the three GetPeriodCheckFor methods throw
        /// NullReferenceException.
        /// </summary>
        public JobPeriodListEditViewModel(UI_IJob job)
        {
            CurrentJob = job;
        }

        /// <summary>
        /// Метод обновляющий списки наработок для формы.
        /// </summary>
        public void LoadPeriodLists()
        {
            if (JobPeriodTypeList == null)
                return;

            // Both lists are rebuilt as new collections from the one master list, so an item moves
            // between them only when its IsChecked flag changes. The setters raise change
            // notifications so bindings pick up the new instances.
            CurrentJobPeriodList = JobPeriodTypeList.GetOnlyCheckedPeriods();
            // A fresh default view is made on each call, so the current item, which is read by
            // SelectPeriodForAdding, does not carry over from the previous list.
            JobPeriodTypeForAddingList = CollectionViewSource.GetDefaultView(JobPeriodTypeList.GetOnlyUnCheckedPeriods());
        }

        /// <summary>
        /// Установка списка наработок формы
        /// </summary>
        /// <param name="jobPeriodTypeList"></param>
        public void SetJobPeriodTypeList(List<UI_JobPeriodTypeCheckedItem> jobPeriodTypeList)
        {
            // Only the list is wrapped. The item objects are shared with the caller, so checking
            // or unchecking them changes the caller's items too.
            JobPeriodTypeList = new JobPeriodCollectionEditViewModel(jobPeriodTypeList);
            LoadPeriodLists();
        }

        /// <summary>
        /// Получить все наработки для с статусом для сохраениея на сервере - изменения данных
        /// </summary>
        /// <returns></returns>
        public List<UI_IJobPeriod> GetPeriodCheckForSaving() => JobPeriodTypeList.GetCheckForSavingPeriods();
        /// <summary>
        /// Получить все наработки для с статусом для добавления на сервер
        /// </summary>
        /// <returns></returns>
        public List<UI_IJobPeriod> GetPeriodCheckForAdding() => JobPeriodTypeList.GetCheckForAddingPeriods();
        /// <summary>
        /// Получить все наработки для с статусом для удаления с сервера
        /// </summary>
        /// <returns></returns>
        public List<UI_IJobPeriod> GetPeriodCheckForDeleting() => JobPeriodTypeList.GetCheckForDeletinPeriods();

        /// <summary>
        /// Метод добалвения наработки в список.
        /// </summary>
        public void AddSelectPeriodToList()
        {
            // Also needs JobPeriodTypeForAddingList to be set. Does nothing when there is no
            // current item, for example when every period is already checked.
            if (SelectPeriodForAdding == null)
                return;

            // The item is not moved by hand. The reload below puts it into the checked list
            // because of this flag.
            SelectPeriodForAdding.IsChecked = true;

            LoadPeriodLists();
        }

        /// <summary>
        /// Метод удаления наработки из списка.
        /// </summary>
        /// <param name="selectForDel">Наработка для удаления</param>
        public void RemovePeriodFromList(UI_JobPeriodTypeCheckedItem selectForDel)
        {
            if (selectForDel == null)
                return;

            // A null item is ignored above. Clearing the flag lets the reload put the item back
            // into the list for adding.
            selectForDel.IsChecked = false;

            LoadPeriodLists();
        }
    }
}
