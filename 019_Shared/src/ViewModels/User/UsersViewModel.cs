/*
 * Keeps the list of program users and edits the selected one. The constructor creates the commands
 * and then loads all departments and the users with their access; system administrators are hidden
 * except the signed-in user's own record. Selecting a user rebuilds the department check list and
 * re-evaluates Save and Delete. Save validates, stores the user and, when its access is limited,
 * writes the checked departments. Delete refuses the signed-in user and system administrators,
 * asks for confirmation, and then either deactivates the user or deletes its access and the user.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using BaseLib;
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Shared.User;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace Shared.ViewModels.User
{
    /// <summary>
    /// A department in the list of a user's departments, checked when the user may work with it.
    /// </summary>
    public class PartitionCheckItem : NotificationObject
    {
        private bool _IsChecked;

        public PartitionCheckItem(PMS_Partition partition, bool isChecked)
        {
            Partition = partition;
            _IsChecked = isChecked;
        }

        public PMS_Partition Partition { get; private set; }

        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; RaisePropertyChanged(() => IsChecked); }
        }
    }

    /// <summary>
    /// The users of the program with their roles: the list, and the adding, saving and deleting of
    /// the selected user. A user with records behind it is made inactive instead of deleted.
    /// </summary>
    public class UsersViewModel : NotificationObject
    {
        private UI_User _SelectedUser;
        private List<PartitionCheckItem> _Partitions;
        /// <summary>
        /// Read once by Load and reused for every selection, so each user's check list offers the
        /// same departments.
        /// </summary>
        private List<PMS_Partition> _AllPartitions;

        public ObservableCollection<UI_User> Users { get; private set; }

        public UI_User SelectedUser
        {
            get { return _SelectedUser; }
            set
            {
                _SelectedUser = value;
                RaisePropertyChanged(() => SelectedUser);
                // Null when no user is selected; a user whose UserPartitions is null gets an empty
                // list, so all its departments start unchecked.
                var userPartitions = _SelectedUser == null ? null : _SelectedUser.PMSAccess.UserPartitions ?? new List<PMS_User_Partition>();
                // A new list is built on each selection, so checks changed but not saved for the
                // previous user are dropped. Example: departments 1, 2 and 3, and a user linked
                // only to 2, give three items with only the one for 2 checked.
                Partitions = _SelectedUser == null ? null : _AllPartitions
                    .Select(p => new PartitionCheckItem(p, userPartitions.Any(up => up.IdPartition == p.Id)))
                    .ToList();
                SaveCommand.RaiseCanExecuteChanged();
                DeleteCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The departments, checked as the selected user has them; used when the user has no
        /// access to all of them.
        /// </summary>
        public List<PartitionCheckItem> Partitions
        {
            get { return _Partitions; }
            private set { _Partitions = value; RaisePropertyChanged(() => Partitions); }
        }

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }

        public bool WasLoadedSuccessfully { get; private set; }

        public UsersViewModel()
        {
            // The commands must exist before Load runs, because Load sets SelectedUser and its
            // setter calls RaiseCanExecuteChanged on Save and Delete.
            AddCommand = new DelegateCommand(OnAdd);
            SaveCommand = new DelegateCommand(OnSave, () => SelectedUser != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => SelectedUser != null && SelectedUser.Id > 0);
            // Non-null even when Load fails; on success Load replaces this collection.
            Users = new ObservableCollection<UI_User>();
            WasLoadedSuccessfully = Load();
        }

        private bool Load()
        {
            try
            {
                _AllPartitions = PMS_Partition.GetAll();
                Users = new ObservableCollection<UI_User>(UI_User.GetAllWithAccess().Where(u => !u.IsSysAdmin || IsCurrentUser(u)));
                // Users is replaced rather than filled, so the binding must be told.
                RaisePropertyChanged(() => Users);
                // Null when no user is shown, which leaves Save and Delete disabled.
                SelectedUser = Users.FirstOrDefault();
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return false;
        }

        private static bool IsCurrentUser(UI_User user)
        {
            // False while no one is signed in.
            return AppManager.CurrentUser != null && AppManager.CurrentUser.Id == user.Id;
        }

        private void OnAdd()
        {
            // The new user is listed and selected before it is stored; with an Id of zero or less,
            // Delete stays disabled and Save takes the adding path.
            var user = UI_User.CreateNewUserWithAccess();
            Users.Add(user);
            SelectedUser = user;
        }

        /// <summary>
        /// Null when the selected user may be saved, else what is wrong with it.
        /// </summary>
        internal static string Validate(UI_User user, IEnumerable<UI_User> users)
        {
            if (string.IsNullOrWhiteSpace(user.Login))
                return Properties.Resources.mErLoginIsEmpty;
            // Other users' logins are compared, as stored, with this login trimmed, ignoring case;
            // ReferenceEquals skips the user itself. Example: a stored "Admin" and a new " admin "
            // give mErLoginExists.
            if (users.Any(u => !ReferenceEquals(u, user) && string.Equals(u.Login, user.Login.Trim(), StringComparison.OrdinalIgnoreCase)))
                return Properties.Resources.mErLoginExists;
            // A password is required only for a user not yet stored.
            if (user.Id <= 0 && string.IsNullOrEmpty(user.Password))
                return Properties.Resources.mErPasswordIsEmpty;
            return null;
        }

        private void OnSave()
        {
            UI_User user = SelectedUser;
            string error = Validate(user, Users);
            if (error != null)
            {
                MsgInformation.Show(error);
                return;
            }
            try
            {
                // The login is trimmed only after it passes, so the stored value is the one that
                // was compared.
                user.Login = user.Login.Trim();
                if (user.Id > 0)
                    user.SaveComplex();
                else
                    user.AddComplex();
                // Partitions was built for this same selected user; the departments are written
                // after the user is stored.
                if (!user.PMSAccess.AccessToAllPartitions)
                    user.PMSAccess.SetPartitions(Partitions.Where(p => p.IsChecked).Select(p => p.Partition.Id).ToList());
                user.PMSAccess.GetAvailableForUserPartitions(true);
                // Delete's check reads the Id, which adding the user may have changed.
                DeleteCommand.RaiseCanExecuteChanged();
                // The signed-in user's own rights are reloaded, so an edit to them takes effect at
                // once.
                if (IsCurrentUser(user))
                    Module.ReloadCurrentUserAccess();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Save, ex); }
        }

        private void OnDelete()
        {
            UI_User user = SelectedUser;
            if (IsCurrentUser(user) || user.IsSysAdmin)
            {
                MsgInformation.Show(Properties.Resources.mNotDelCurrentUser);
                return;
            }
            // Anything but Yes cancels.
            if (MsgConfirm.Show(Properties.Resources.mConfirmDelUser) != MessageBoxResult.Yes)
                return;
            try
            {
                if (user.HasReference())
                {
                    // Records keep the user as their author, so the user only stops working.
                    user.IsActive = false;
                    user.SaveComplex();
                    return;
                }
                // An access record exists only when its Id is above zero; its department links are
                // emptied first, then the access and then the user are deleted.
                if (user.PMSAccess.Id > 0)
                {
                    user.PMSAccess.SetPartitions(new List<int>());
                    user.PMSAccess.Delete();
                }
                user.Delete();
                // Reached only when every deletion succeeded; on an error the user stays listed.
                Users.Remove(user);
                SelectedUser = Users.FirstOrDefault();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Delete, ex); }
        }
    }
}
