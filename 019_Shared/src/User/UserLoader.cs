using BaseLib;

namespace Shared.User
{
    /// <summary>
    /// Keeps the logged-in user while the main window is built again (after a change of the
    /// program's settings), so that the new window goes on with the same user without a new log in.
    /// </summary>
    public static class UserLoader
    {
        private static UI_User _SavedUser;

        public static void SaveCurrentUserIfExists()
        {
            _SavedUser = AppManager.CurrentUser as UI_User;
        }

        /// <summary>
        /// The new main window calls this first: true when a saved user is logged in again, false
        /// when the window has to ask for a log in.
        /// </summary>
        public static bool RestoreSavedUser()
        {
            UI_User user = _SavedUser;
            _SavedUser = null;
            if (user == null)
                return false;
            Module.SetUserAndAccess(user);
            return true;
        }
    }
}
