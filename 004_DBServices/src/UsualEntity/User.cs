/*
 * Wraps one row of the shared user table "C_Users" with its login, display name and active flag.
 * Instances come from the constructors or from the static lookups. Each lookup opens its own
 * context and disposes it before returning, so every call is a separate round trip to the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Пользователь программы (общая база)
    /// </summary>
    public partial class User : C_Entity
    {
        internal static string EntitySetName { get { return "C_Users"; } }
        internal static string EntityName { get { return "C_User"; } }

        private C_User _entity
        {
            get { return (C_User)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; }
        }

        public string Login
        {
            get { return _entity.Login; }
            set { _entity.Login = value; RaisePropertyChanged(() => Login); }
        }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        public User() : base(EntitySetName) { _entity = new C_User(); }
        public User(int id) : base(EntitySetName, id) { }
        internal User(C_User entity) : base(EntitySetName, entity) { }

        internal override C_Entity GetNewC_EntityObject()
        {
            return new User();
        }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no user has this id, whereas GetById returns null in that case.
            _entity = _context.C_Users.Single(item => item.Id == id);
        }

        /// <summary>Null when no user has this id.</summary>
        public static User GetById(int id)
        {
            using (C_Context context = CreateCurrentContext())
            {
                C_User entity = context.C_Users.FirstOrDefault(item => item.Id == id);
                return entity != null ? new User(entity) : null;
            }
        }

        public static List<User> GetAll()
        {
            using (C_Context context = CreateCurrentContext())
            {
                // Users are sorted by Name, and ToList runs the query before the context closes.
                return context.C_Users.OrderBy(item => item.Name).ToList().Select(item => new User(item)).ToList();
            }
        }

        public static bool AreUserWithLogin(string login)
        {
            using (C_Context context = CreateCurrentContext())
            {
                // True when at least one user, active or not, has this login, since the query has
                // no IsActive filter. No user object is built.
                return context.C_Users.Any(item => item.Login == login);
            }
        }

        public override string ToString()
        {
            // A null Name falls back to Login, but an empty Name is not null and shows as empty
            // text.
            return Name ?? Login;
        }
    }
}
