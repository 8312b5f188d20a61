/*
 * Adds two role flags and an optional password string to the user entity; each setter reports the
 * change, so a tracked user saves the new value.
 */
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace DBServices.EDM
{
    /// <summary>
    /// The roles and the password hash of a user (columns IsAdmin, IsSysAdmin, Password of _User).
    /// </summary>
    public partial class C_User
    {
        /// <summary>
        /// Both flags are non-nullable, and CreateC_User does not set them, so a new user starts
        /// with false for each until assigned.
        /// </summary>
        private bool _IsAdmin;
        private bool _IsSysAdmin;
        private string _Password;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsAdmin
        {
            get { return _IsAdmin; }
            set
            {
                ReportPropertyChanging("IsAdmin");
                _IsAdmin = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsAdmin");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsSysAdmin
        {
            get { return _IsSysAdmin; }
            set
            {
                ReportPropertyChanging("IsSysAdmin");
                _IsSysAdmin = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSysAdmin");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Password
        {
            get { return _Password; }
            set
            {
                ReportPropertyChanging("Password");
                // Passing true lets Password be cleared to null; the setter stores the string
                // exactly as given and changes nothing about it.
                _Password = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Password");
            }
        }
    }
}
