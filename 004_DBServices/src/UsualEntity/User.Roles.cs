namespace DBServices.UsualEntity
{
    /// <summary>
    /// The roles of a user and the hash of the user's password.
    /// </summary>
    public partial class User
    {
        /// <summary>
        /// An administrator of the install: manages users, the exchange and all directories.
        /// </summary>
        public bool IsAdmin
        {
            get { return _entity.IsAdmin; }
            set { _entity.IsAdmin = value; RaisePropertyChanged(() => IsAdmin); }
        }

        /// <summary>
        /// The system administrator, who sets up the program (users, exchange server) and does no
        /// maintenance work.
        /// </summary>
        public bool IsSysAdmin
        {
            get { return _entity.IsSysAdmin; }
            set { _entity.IsSysAdmin = value; RaisePropertyChanged(() => IsSysAdmin); }
        }

        /// <summary>
        /// The hash of the password, never the password itself.
        /// </summary>
        public string PasswordHash
        {
            get { return _entity.Password; }
            set { _entity.Password = value; RaisePropertyChanged(() => PasswordHash); }
        }

        /// <summary>
        /// Whether records name the user as their author, so that the user cannot be deleted.
        /// </summary>
        public bool HasReference()
        {
            return UsualEntityManager.HasReference(this);
        }
    }
}
