/*
 * Shows two checklists: the accepted counters of the given ship, and ships from ShipManager
 * fetched with that ship id. The checked counters are copied to the checked ships. Each checklist
 * calls back when its selection changes, which raises the matching Some…IsSelected notification
 * and re-queries CopyCommand. As a result, Copy is enabled only while at least one counter and one
 * ship are checked. Initialize must run before the SelectedInfoViewModels are built, since they
 * read the views' SourceCollection.
 */
using DBServices.PMS;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.Commands;
using Shared.ViewModels.Panels;
using System.Linq;
using System.Windows.Data;
using ViewModelBaseSolutions.Items;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Counter
{
    public class CopyCountersViewModel : ViewModelBaseSolutions.WindowViewModel
    {
        #region Необходимые свойства
        public DelegateCommand CopyCommand { get; private set; }

        /// <summary>
        /// Backing checklists that CounterList and ShipList wrap. The casts in the constructor
        /// depend on the views being built over exactly these objects.
        /// </summary>
        private ListCheckedItemViewModel<PMS_Counter> _Counters;
        private ListCheckedItemViewModel<Ship> _Ships;

        private ListCollectionView _CounterList;
        public ListCollectionView CounterList
        {
            get { return _CounterList; }
            set
            {
                _CounterList = value;
                RaisePropertyChanged(() => this.CounterList);
            }
        }

        private ListCollectionView _ShipList;
        public ListCollectionView ShipList
        {
            get { return _ShipList; }
            set
            {
                _ShipList = value;
                RaisePropertyChanged(() => this.ShipList);
            }
        }

        public bool SomeCountersIsSelected
        {
            get { return (this._Counters.Selected > 0); }
        }

        public bool SomeShipsIsSelected
        {
            get { return (this._Ships.Selected > 0); }
        }

        public SelectedInfoViewModel<PMS_Counter> SelectedCountersInfoVM { get; set; }
        public SelectedInfoViewModel<Ship> SelectedShipsInfoVM { get; set; }
        #endregion

        public CopyCountersViewModel(int shipId)
        {
            // Created before Initialize because the selection callbacks wired there call
            // RaiseCanExecuteChanged on this command.
            this.CopyCommand = new DelegateCommand(this.OnCopy_Executed,
                                                    () => { return (this.SomeCountersIsSelected && this.SomeShipsIsSelected); }
                                                  );

            this.Initialize(shipId);

            // The cast holds because Initialize builds each ListCollectionView directly over a
            // ListCheckedItemViewModel.
            this.SelectedCountersInfoVM = new SelectedInfoViewModel<PMS_Counter>((ListCheckedItemViewModel<PMS_Counter>)this.CounterList.SourceCollection);
            this.SelectedShipsInfoVM = new SelectedInfoViewModel<Ship>((ListCheckedItemViewModel<Ship>)this.ShipList.SourceCollection);
        }

        private void Initialize(int shipId)
        {
            var list = CounterManager.GetAcceptedCountersOfShip(shipId).ToList();
            this._Counters = new ListCheckedItemViewModel<PMS_Counter>(list, true, this.OnChangeSelectedCounters);
            this.CounterList = new ListCollectionView(this._Counters);

            var shipList = Shared.ShipManager.GetShipList(true, false, false, shipId).ToList();
            this._Ships = new ListCheckedItemViewModel<Ship>(shipList, false, this.OnChangeSelectedShips);
            this.ShipList = new ListCollectionView(this._Ships);
        }

        private void OnChangeSelectedCounters()
        {
            this.RaisePropertyChanged(() => this.SomeCountersIsSelected);
            this.CopyCommand.RaiseCanExecuteChanged();
        }

        private void OnChangeSelectedShips()
        {
            this.RaisePropertyChanged(() => this.SomeShipsIsSelected);
            this.CopyCommand.RaiseCanExecuteChanged();
        }

        private void OnCopy_Executed()
        {
            // Copies the selected counters to the selected ships and then closes the view. The
            // close does not depend on the result of CopyCounters.
            var counterList = this._Counters.GetSelectedTList();
            CounterManager.CopyCounters(counterList, this._Ships.GetSelectedTList());
            base.CloseView();
        }
    }
}
