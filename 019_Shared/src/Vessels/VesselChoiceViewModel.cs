using System;
using System.Collections.ObjectModel;
using System.Linq;
using BaseLib;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.ViewModel;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace Shared.Vessels
{
    /// <summary>
    /// The choice of the current ship that a screen shows at its top. Picking a ship makes it the
    /// program's current ship; CurrentShip_Change then tells the screen to show that ship's data.
    /// </summary>
    public class VesselChoiceViewModel : NotificationObject
    {
        private readonly bool _IsChangeAllowed;
        private ObservableCollection<Ship> _ShipList;
        private Ship _SelectedShip;

        public event Action CurrentShip_Change;

        /// <summary>
        /// isChangeAllowed: the user may pick another ship (never on a ship install, whose ship is
        /// fixed). load: the ships are read at once; otherwise the owner calls Load after it has
        /// attached to CurrentShip_Change.
        /// </summary>
        public VesselChoiceViewModel(bool isChangeAllowed, bool load)
        {
            _IsChangeAllowed = isChangeAllowed;
            if (load)
                Load();
        }

        public bool IsChangeAvailable
        {
            get { return _IsChangeAllowed && !AppManager.CommonInfo.Module_IsTypeShip; }
        }

        public ObservableCollection<Ship> ShipList
        {
            get { return _ShipList; }
            private set { _ShipList = value; RaisePropertyChanged(() => ShipList); }
        }

        public Ship SelectedShip
        {
            get { return _SelectedShip; }
            set
            {
                if (Equals(_SelectedShip, value))
                    return;
                _SelectedShip = value;
                RaisePropertyChanged(() => SelectedShip);
                if (value != null && !Equals(CurrentShipManager.CurrentShip, value))
                    CurrentShipManager.SetShip(value.Id);
                OnCurrentShipChange();
            }
        }

        /// <summary>
        /// Reads the ships and shows the current one; the owner is told, so that it shows the
        /// current ship's data.
        /// </summary>
        public void Load()
        {
            LoadShips();
            SelectCurrentShip();
            OnCurrentShipChange();
        }

        /// <summary>
        /// Reads the ships again after the fleet was edited.
        /// </summary>
        public void ReloadShipList()
        {
            LoadShips();
            SetCurrentShip();
        }

        /// <summary>
        /// A load error is shown and leaves the list empty.
        /// </summary>
        private void LoadShips()
        {
            try
            {
                ShipList = ShipManager.GetShipList(false);
            }
            catch (UserMsgException ex) { ex.Show(); ShipList = new ObservableCollection<Ship>(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); ShipList = new ObservableCollection<Ship>(); }
        }

        /// <summary>
        /// Shows the program's current ship, after it was changed elsewhere; the owner is told
        /// when that is another ship than the one shown.
        /// </summary>
        public void SetCurrentShip()
        {
            if (SelectCurrentShip())
                OnCurrentShipChange();
        }

        private bool SelectCurrentShip()
        {
            Ship current = CurrentShipManager.CurrentShip;
            Ship ship = current == null || ShipList == null ? null : ShipList.FirstOrDefault(item => Equals(item, current));
            bool isChanged = !Equals(_SelectedShip, ship);
            _SelectedShip = ship;
            RaisePropertyChanged(() => SelectedShip);
            return isChanged;
        }

        private void OnCurrentShipChange()
        {
            if (CurrentShip_Change != null)
                CurrentShip_Change();
        }
    }
}
