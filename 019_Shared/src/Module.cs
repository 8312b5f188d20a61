using System;
using BaseLib;
using DBServices.UsualEntity;
using Shared.User;

namespace Shared
{
    /// <summary>
    /// The shared state of the program: the logged-in user with the user's access rights and the
    /// current ship. The main window hands in how it logs out and how it shows its elements by
    /// the access rights.
    /// </summary>
    public static class Module
    {
        private static Action _logOut;
        private static Action _showElementsByAccess;

        /// <summary>
        /// Null while nobody is logged in.
        /// </summary>
        public static UserAccess UserAccess { get; private set; }

        public static Ship CurrentShip
        {
            get { return CurrentShipManager.CurrentShip; }
        }

        /// <summary>
        /// Null when there is no current ship or it is not recorded yet.
        /// </summary>
        public static int? CurrentShipId
        {
            get { return CurrentShip != null ? CurrentShip.ID : null; }
        }

        public static void InitializeDelegatesPMS(Action logOut, Action showElementsByAccess)
        {
            _logOut = logOut;
            _showElementsByAccess = showElementsByAccess;
        }

        /// <summary>
        /// The user becomes the program's current user, with the access rights of the user's roles.
        /// </summary>
        public static void SetUserAndAccess(UI_User user)
        {
            AppManager.UserLogin(user);
            UserAccess = new UserAccess(user);
        }

        /// <summary>
        /// Ends the user's session and lets the main window ask for a log in again.
        /// </summary>
        public static void LogOut()
        {
            AppManager.UserLogout();
            UserAccess = null;
            if (_logOut != null)
                _logOut();
        }

        /// <summary>
        /// After the current user's own record was changed: the user is read again and the main
        /// window shows what the new rights allow.
        /// </summary>
        internal static void ReloadCurrentUserAccess()
        {
            var current = AppManager.CurrentUser as UI_User;
            if (current == null)
                return;
            UI_User user = UI_User.GetUserById(current.Id);
            if (user == null)
                return;
            SetUserAndAccess(user);
            if (_showElementsByAccess != null)
                _showElementsByAccess();
        }
    }
}
