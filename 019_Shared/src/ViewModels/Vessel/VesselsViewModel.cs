/*
 * Edits three lists together: ships, ship types and ship groups, all read by Load from the
 * constructor. Each list has a selection property whose setter re-evaluates all six Save and
 * Delete commands. Add creates a blank entity, appends it and selects it; nothing is stored until
 * Save, which goes through Keep and adds or updates by Id. Ships are validated and their number
 * trimmed before storing, and ShipFactory is reloaded after a ship is stored or deleted. Types and
 * groups in use by any listed ship are not deleted, and every deletion needs confirmation.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Resources.Properties;
using Shared.UI.Vessel;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace Shared.ViewModels.Vessel
{
    /// <summary>
    /// The fleet of a company install: its ships (hidden ones too) and the types and groups they
    /// are sorted by, each list with adding, saving and deleting.
    /// </summary>
    public class VesselsViewModel : NotificationObject
    {
        private Ship _SelectedShip;
        private UI_ShipType _SelectedType;
        private UI_ShipGroup _SelectedGroup;

        /// <summary>
        /// Set once by Load; adding and deleting change these collections in place.
        /// </summary>
        public ObservableCollection<Ship> Ships { get; private set; }
        public ObservableCollection<UI_ShipType> Types { get; private set; }
        public ObservableCollection<UI_ShipGroup> Groups { get; private set; }

        public Ship SelectedShip
        {
            get { return _SelectedShip; }
            // A change of any selection can alter several commands' checks, so all of them are
            // re-evaluated.
            set { _SelectedShip = value; RaisePropertyChanged(() => SelectedShip); RaiseCanExecute(); }
        }

        public UI_ShipType SelectedType
        {
            get { return _SelectedType; }
            set { _SelectedType = value; RaisePropertyChanged(() => SelectedType); RaiseCanExecute(); }
        }

        public UI_ShipGroup SelectedGroup
        {
            get { return _SelectedGroup; }
            set { _SelectedGroup = value; RaisePropertyChanged(() => SelectedGroup); RaiseCanExecute(); }
        }

        public DelegateCommand AddShipCommand { get; private set; }
        public DelegateCommand SaveShipCommand { get; private set; }
        public DelegateCommand DeleteShipCommand { get; private set; }
        public DelegateCommand AddTypeCommand { get; private set; }
        public DelegateCommand SaveTypeCommand { get; private set; }
        public DelegateCommand DeleteTypeCommand { get; private set; }
        public DelegateCommand AddGroupCommand { get; private set; }
        public DelegateCommand SaveGroupCommand { get; private set; }
        public DelegateCommand DeleteGroupCommand { get; private set; }

        public bool WasLoadedSuccessfully { get; private set; }

        public VesselsViewModel()
        {
            // The blank ship is not stored; Save becomes available at once because a ship is
            // selected.
            AddShipCommand = new DelegateCommand(() => { var ship = new Ship(); Ships.Add(ship); SelectedShip = ship; });
            SaveShipCommand = new DelegateCommand(OnSaveShip, () => SelectedShip != null);
            // A ship whose IsEmpty is true cannot be deleted.
            DeleteShipCommand = new DelegateCommand(OnDeleteShip, () => SelectedShip != null && !SelectedShip.IsEmpty);
            AddTypeCommand = new DelegateCommand(() => { var type = new UI_ShipType(new ShipType()); Types.Add(type); SelectedType = type; });
            // Keep's result is not used here: types and groups need no reload after storing.
            SaveTypeCommand = new DelegateCommand(() => Keep(SelectedType.Entity), () => SelectedType != null);
            // Only a stored type, with an Id above zero, can be deleted; a new unsaved one stays
            // in the list.
            DeleteTypeCommand = new DelegateCommand(OnDeleteType, () => SelectedType != null && SelectedType.Id > 0);
            AddGroupCommand = new DelegateCommand(() => { var group = new UI_ShipGroup(new ShipGroup()); Groups.Add(group); SelectedGroup = group; });
            SaveGroupCommand = new DelegateCommand(() => Keep(SelectedGroup.Entity), () => SelectedGroup != null);
            DeleteGroupCommand = new DelegateCommand(OnDeleteGroup, () => SelectedGroup != null && SelectedGroup.Id > 0);
            // Load runs after all commands exist, since setting SelectedShip calls
            // RaiseCanExecute.
            WasLoadedSuccessfully = Load();
        }

        private bool Load()
        {
            try
            {
                // If any of the three reads throws, the error is shown and WasLoadedSuccessfully
                // becomes false.
                Ships = ShipManager.GetShipList(true, false, true);
                Types = new ObservableCollection<UI_ShipType>(ShipType.GetAll().Select(item => new UI_ShipType(item)));
                Groups = new ObservableCollection<UI_ShipGroup>(ShipGroup.GetAll().Select(item => new UI_ShipGroup(item)));
                // Only the ship list gets a first selection; types and groups start with none.
                SelectedShip = Ships.FirstOrDefault();
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return false;
        }

        private void RaiseCanExecute()
        {
            // The Add commands have no check of their own, so only these six are re-evaluated.
            foreach (var command in new[] { SaveShipCommand, DeleteShipCommand, SaveTypeCommand, DeleteTypeCommand, SaveGroupCommand, DeleteGroupCommand })
                if (command != null) command.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Null when the ship may be saved: it needs a name and a number no other ship has.
        /// </summary>
        internal static string Validate(Ship ship, System.Collections.Generic.IEnumerable<Ship> ships)
        {
            // Name and number are both required; the number is trimmed for comparison against the
            // other ships' numbers as stored, ignoring case. Example: a stored "A-1" and a new "
            // a-1" give mErShipNumberExists.
            if (string.IsNullOrWhiteSpace(ship.Name) || string.IsNullOrWhiteSpace(ship.Number))
                return Properties.Resources.mErShipNameOrNumberIsEmpty;
            if (ships.Any(s => !ReferenceEquals(s, ship) && string.Equals(s.Number, ship.Number.Trim(), StringComparison.OrdinalIgnoreCase)))
                return Properties.Resources.mErShipNumberExists;
            return null;
        }

        private void OnSaveShip()
        {
            string error = Validate(SelectedShip, Ships);
            if (error != null)
            {
                MsgInformation.Show(error);
                return;
            }
            // Trimmed only after it passes, so the stored number is the one compared.
            SelectedShip.Number = SelectedShip.Number.Trim();
            // ShipFactory.Load runs only when storing succeeded.
            if (Keep(SelectedShip))
                ShipFactory.Load();
            RaiseCanExecute();
        }

        private static bool Keep(DBServices.C_Entity entity)
        {
            try
            {
                // An Id above zero means the row is stored and is updated; otherwise it is added.
                if (entity.Id > 0)
                    entity.Save();
                else
                    entity.Add();
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Save, ex); }
            // The error has already been shown to the user.
            return false;
        }

        private void OnDeleteShip()
        {
            if (MsgConfirm.Show(ResourcesReplaced.mConfirmDelShip) != MessageBoxResult.Yes)
                return;
            // The list and ShipFactory change only after a successful deletion; the selection
            // moves to the first ship, or to null when none is left.
            if (Delete(SelectedShip))
            {
                Ships.Remove(SelectedShip);
                SelectedShip = Ships.FirstOrDefault();
                ShipFactory.Load();
            }
        }

        private void OnDeleteType()
        {
            // A type given to ships is not deleted.
            if (Ships.Any(s => s.IdShipType == SelectedType.Id))
            {
                MsgInformation.Show(ResourcesReplaced.mNotDelShipTypeBecauseHasShips);
                return;
            }
            // The && makes Delete run only after Yes, and the type leaves the list only when the
            // deletion succeeded.
            if (MsgConfirm.Show() == MessageBoxResult.Yes && Delete(SelectedType.Entity))
                Types.Remove(SelectedType);
        }

        private void OnDeleteGroup()
        {
            // The same rule as for types: any listed ship, stored or not, with this group blocks
            // the deletion.
            if (Ships.Any(s => s.IdShipGroup == SelectedGroup.Id))
            {
                MsgInformation.Show(Properties.Resources.mNotDelShipGroupBecauseHasShips);
                return;
            }
            if (MsgConfirm.Show() == MessageBoxResult.Yes && Delete(SelectedGroup.Entity))
                Groups.Remove(SelectedGroup);
        }

        /// <summary>
        /// Shows any error and returns false, so callers change their lists only on true.
        /// </summary>
        private static bool Delete(DBServices.C_Entity entity)
        {
            try
            {
                entity.Delete();
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Delete, ex); }
            return false;
        }
    }
}
