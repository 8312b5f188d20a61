using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using MRVModule.UI.VoyageManagement;
using Shared.Properties;
using System.Windows.Data;
using System.Linq;
using BaseLib;

namespace MRVModule.ViewModels.VoyageManagement.Periods
{
    /// <summary>
    /// Модель представления для работы со списком типов топлива по которым нет выгрузки от смены судна
    /// </summary>
    class PeriodFuelTypeListViewModel : NotificationObject
    {
        #region Commands
        /// <summary>
        /// Удалить тип топлива из списка
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }
        #endregion

        #region Properties
        private ListCollectionView _FuelTypeList;
        /// <summary>
        /// Коллекция типов топлива по которым нет выгрузки от смены судна
        /// </summary>
        public ListCollectionView FuelTypeList
        {
            get { return _FuelTypeList; }
            private set
            {
                _FuelTypeList = value;
                RaisePropertyChanged(() => FuelTypeList);
            }
        }

        public string TextForEmptyList
        {
            get { return Shared.Properties.Resources.txtShipFuelTypeListIsEmpty; }
        }

        public bool CanEdit
        {
            get { return AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company; }
        }
        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="period"></param>
        public PeriodFuelTypeListViewModel(UI_VoyagePeriod period)
        {
            FuelTypeList_Initialize(period);
            DeleteCommand = new DelegateCommand(RemoveFuelTypeFormList);
        }

        #region Methods
        private void FuelTypeList_Initialize(UI_VoyagePeriod period)
        {
            // Fuel types assigned to the ship come first, then ordering is by short name.
            var list = period.PeriodFuelTypeConstructionList.OrderBy(i => !i.IsFuelTypeAssignedToShip).ThenBy(i=>i.FuelType.ShortName).ToList();
            FuelTypeList = new ListCollectionView(list);

            filter();
        }

        /// <summary>
        /// Отфильтровать данные
        /// </summary>
        private void filter()
        {
            if (FuelTypeList == null)
                return;
            // Deleted items stay in the list and are only hidden, so the period's construction
            // list still holds them.
            FuelTypeList.Filter = isInFilter;
        }

        /// <summary>
        /// Признак того, что объект должен быть показан
        /// </summary>
        /// <param name="obj">фильтруемый элемент</param>
        /// <returns></returns>
        private bool isInFilter(object obj)
        {
            UI_FuelTypeVoyagePeriodConstruction fuelType = obj as UI_FuelTypeVoyagePeriodConstruction;
            if (fuelType == null)
                return false;

            // Items marked as deleted are hidden but kept, so the removal can be saved later.
            if (fuelType.IsCheckAsDeleted)
                return false;

            return true;
        }

        /// <summary>
        /// Удалить выбранный тип топлива из конхтруктора
        /// </summary>
        private void RemoveFuelTypeFormList()
        {
            // Does nothing when no row is selected.
            UI_FuelTypeVoyagePeriodConstruction currentItem = FuelTypeList.CurrentItem as UI_FuelTypeVoyagePeriodConstruction;
            if (currentItem == null)
                return;
            // Only marks the item; the actual removal is up to whoever saves the period.
            currentItem.IsCheckAsDeleted = true;

            // Reapplying the filter hides the marked item at once.
            filter();
        }
        #endregion
    }
}
