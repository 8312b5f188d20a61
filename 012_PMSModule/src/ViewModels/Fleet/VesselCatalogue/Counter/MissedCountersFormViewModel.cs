/*
 * Lists the object-counter entries that CounterManager.GetAllForShipWithoutCounters returns for
 * the current ship and the user's available partitions. The user can jump to the object of the
 * selected entry. The view's CurrentChanged event re-queries GotoObjectCommand, which is enabled
 * only while there is a current item. Running the command passes that object's Id to the
 * constructor's callback and then flags the window to close.
 */
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using Shared;
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Counter
{
    public class MissedCountersFormViewModel : ViewModelBaseSolutions.WindowViewModel
    {
        #region Необходимые свойства
        private ListCollectionView _ObjectCounterList;

        public DelegateCommand GotoObjectCommand { get; private set; }

        public ListCollectionView ObjectCounterList
        {
            get { return _ObjectCounterList; }
            private set
            {
                _ObjectCounterList = value;
                RaisePropertyChanged(() => this.ObjectCounterList);
            }
        }
        #endregion

        #region Свойства для Биндинга
        public bool IsHideFullPathForObject
        {
            get { return PMSCompanySetting.CompanySetting.IsHideFullPath; }
        }
        #endregion

        #region свойства для удобства
        private PMS_Object_Counter CurrentCounter
        {
            // Null when the view is not built yet, nothing is current, or the current item is not
            // a PMS_Object_Counter.
            get { return this.ObjectCounterList != null ? this.ObjectCounterList.CurrentItem as PMS_Object_Counter : null; }
        }
        #endregion

        public MissedCountersFormViewModel(Action<int> onGotoMissedCounterObject)
        {
            this._onGotoMissedCounterObject = onGotoMissedCounterObject;

            this.Initialize();
        }

        private void Initialize()
        {
            // The command must exist before ObjectList_Initialize, because the CurrentChanged
            // handler attached there calls RaiseCanExecuteChanged on it.
            this.GotoObjectCommand = new DelegateCommand(this.OnGotoObject_Executed,
                                                          () => { return (this.CurrentCounter != null); }
                                                       );

            this.ObjectList_Initialize(Shared.Module.CurrentShip, Shared.Module.UserAccess.AvailableIDPartitions);
        }

        private void ObjectList_Initialize(DBServices.UsualEntity.Ship ship, List<int> partitions)
        {
            // With no current ship, ship?.ID passes a null id to the query.
            this.ObjectCounterList = new ListCollectionView(CounterManager.GetAllForShipWithoutCounters(ship?.ID, partitions));
            this.ObjectCounterList.CurrentChanged += new EventHandler(this.ObjectCounterList_CurrentChanged);
        }

        private void ObjectCounterList_CurrentChanged(object sender, EventArgs e)
        {
            this.GotoObjectCommand.RaiseCanExecuteChanged();
        }

        private void OnGotoObject_Executed()
        {
            // The callback is called without a null check, so the constructor needs a non-null
            // delegate. CanExecute guarantees CurrentCounter is not null here.
            this._onGotoMissedCounterObject(this.CurrentCounter.Object.Id);
            base.IsCloseView = true;
        }
        
        #region недостающие свойства

        private Action<int> _onGotoMissedCounterObject;

        #endregion
    }
}
