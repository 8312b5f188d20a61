using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.PMS;

namespace Shared.User
{
    /// <summary>
    /// A user of the program as the screens and the log in see it: the user's record with the
    /// user's maintenance access. The password is kept only as its hash; setting Password replaces
    /// the hash, and LogIn compares it with the stored one.
    /// </summary>
    public class UI_User : DBServices.UsualEntity.User, AppUser
    {
        private const string PasswordSalt = "PMS user password";

        private string _Password;

        private UI_User()
        {
        }

        private UI_User(int id)
            : base(id)
        {
        }

        /// <summary>
        /// The password as typed; null for a user read from the database.
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = value;
                PasswordHash = HashPassword(value);
                RaisePropertyChanged(() => Password);
            }
        }

        public PMS_Access PMSAccess { get; private set; }

        public string FullName
        {
            get { return string.IsNullOrEmpty(Name) ? Login : Name; }
        }

        /// <summary>
        /// The administrator of a ship install.
        /// </summary>
        public bool IsSuperUserOnShip
        {
            get { return IsAdmin && AppManager.CommonInfo.Module_IsTypeShip; }
        }

        internal static string HashPassword(string password)
        {
            return string.IsNullOrEmpty(password) ? null : CodingManager.GetHash(password, PasswordSalt);
        }

        /// <summary>
        /// Checks the user against the stored record with the same login: the password hashes must
        /// match, and with checkIsActive the record must be active. A log in from the screen
        /// (checkIsActive) needs the password typed; the program's own inactive accounts log in
        /// without checkIsActive. The user's access is read when it is missing.
        /// </summary>
        public bool LogIn(bool checkIsActive)
        {
            if (string.IsNullOrEmpty(Login) || (checkIsActive && string.IsNullOrEmpty(Password)))
                return false;

            DBServices.UsualEntity.User stored = DBServices.UsualEntity.User.GetAll().FirstOrDefault(item => item.Login == Login);
            if (stored == null || string.IsNullOrEmpty(stored.PasswordHash) || stored.PasswordHash != PasswordHash)
                return false;
            if (checkIsActive && !stored.IsActive)
                return false;

            if (PMSAccess == null)
                LoadAccess();
            return true;
        }

        /// <summary>
        /// Adds the user, then the user's access under the new user's id.
        /// </summary>
        public override void AddComplex()
        {
            base.AddComplex();
            PMSAccess.IdUser = Id;
            PMSAccess.AddComplex();
        }

        /// <summary>
        /// Saves the user and the user's access.
        /// </summary>
        public override bool SaveComplex()
        {
            bool result = base.SaveComplex();
            PMSAccess.IdUser = Id;
            if (PMSAccess.Id > 0)
                result &= PMSAccess.SaveComplex();
            else
                PMSAccess.AddComplex();
            return result;
        }

        private void LoadAccess()
        {
            PMSAccess = PMS_Access.GetForUser(Id) ?? new PMS_Access { IdUser = Id };
            PMSAccess.GetAvailableForUserPartitions(true);
        }

        private static UI_User LoadWithAccess(int id)
        {
            var user = new UI_User(id);
            user.LoadAccess();
            return user;
        }

        /// <summary>
        /// A new active user with an access that grants no role.
        /// </summary>
        public static UI_User CreateNewUserWithAccess()
        {
            return new UI_User { IsActive = true, PMSAccess = new PMS_Access() };
        }

        /// <summary>
        /// Null when no user has this login.
        /// </summary>
        public static UI_User GetUserByLogin(string login)
        {
            var user = DBServices.UsualEntity.User.GetAll().FirstOrDefault(item => item.Login == login);
            return user != null ? LoadWithAccess(user.Id) : null;
        }

        public static UI_User GetUserById(int id)
        {
            return DBServices.UsualEntity.User.GetById(id) != null ? LoadWithAccess(id) : null;
        }

        /// <summary>
        /// A system administrator with access, or null when the database has none.
        /// </summary>
        public static UI_User GetAnySystemAdministratorUserWithAccess()
        {
            var user = DBServices.UsualEntity.User.GetAll().FirstOrDefault(item => item.IsSysAdmin);
            return user != null ? LoadWithAccess(user.Id) : null;
        }

        public static List<UI_User> GetAllWithAccess()
        {
            return DBServices.UsualEntity.User.GetAll().Select(item => LoadWithAccess(item.Id)).ToList();
        }
    }
}
