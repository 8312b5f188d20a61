using PMSModule.UIEntities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.ViewModel
{
    /// <summary>
    /// Each filter returns a new collection that holds the same item objects, so filtering never
    /// changes this collection.
    /// </summary>
    internal class JobPeriodCollectionEditViewModel : ObservableCollection<UI_JobPeriodTypeCheckedItem>
    {
        public JobPeriodCollectionEditViewModel(List<UI_JobPeriodTypeCheckedItem> jobPeriodList)
        {
            // Copies the items in the given order. A null list throws NullReferenceException.
            foreach (var p in jobPeriodList)
            { this.Add(p); }
        }

        /// <summary>
        /// Получить только периоды заданий с проставленной галочкой.
        /// </summary>
        /// <returns>список периодов заданий с проставленной галочкой</returns>
        public JobPeriodCollectionEditViewModel GetOnlyCheckedPeriods()
        {
            // Keeps the master order. Unlike the unchecked list, it is not sorted.
            var onlyCheckList = this.Where(p => p.IsChecked).ToList();
            return new JobPeriodCollectionEditViewModel(onlyCheckList);
        }

        /// <summary>
        /// Только периоды заданий без проставленной галочки.
        /// </summary>
        /// <returns>список периодов заданий без проставленной галочки</returns>
        public JobPeriodCollectionEditViewModel GetOnlyUnCheckedPeriods()
        {
            //первый наработки первый - станадртные.
            var onlyUncheckedList = this.Where(p => !p.IsChecked)
                                        .OrderBy(p => p.Period.IsCounterMaket)
                                        .ThenBy(p => p.PeriodName)
                                        .ToList();
            // false sorts before true, so items with IsCounterMaket false come first and each
            // group is sorted by name. For example, two standard items come before a maket item
            // regardless of their names.
            return new JobPeriodCollectionEditViewModel(onlyUncheckedList);
        }


        /// <summary>
        /// Получить список наработок заданий, которые необходимо сохранить.
        /// </summary>
        /// <returns></returns>
        public List<UI_IJobPeriod> GetCheckForSavingPeriods()
        {
            // An item in the Exist state is returned only if IsExist is also true. Both filters
            // must pass.
            return this.Where(p => p.State == DBServices.Services.CheckedState.None)
                       .Where(p => p.IsExist)
                       .Select(p => p.Period)
                       .ToList();
        }

        /// <summary>
        /// Получить список наработок заданий, которые необходимо добавить.
        /// </summary>
        /// <returns></returns>
        public List<UI_IJobPeriod> GetCheckForAddingPeriods()
        {
            // Uses State alone. An item's IsChecked flag does not affect this result.
            return this.Where(p => p.State == DBServices.Services.CheckedState.CheckForAdding)
                       .Select(p => p.Period)
                       .ToList();
        }

        /// <summary>
        /// Получить список наработок заданий, которые необходимо удалить.
        /// </summary>
        /// <returns></returns>
        public List<UI_IJobPeriod> GetCheckForDeletinPeriods()
        {
            return this.Where(p => p.State == DBServices.Services.CheckedState.CheckForDeleting)
                       .Select(p => p.Period)
                       .ToList();
        }


    }
}
