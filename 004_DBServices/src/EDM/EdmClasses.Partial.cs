/*
 * Adds the IdChangeInfo value to the material catalogue entity. It is kept in a private field, and
 * each write is wrapped in change notifications, so the object context tracks it like the other
 * mapped scalar properties.
 */
using System;
using System.Data.Objects;

namespace DBServices.EDM
{
    public partial class pms_MaterialCatalogue
    {
        #region IC_EntityWithChangeInfo Members
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public global::System.Int32 IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                ReportPropertyChanging("IdChangeInfo");
                // Unlike Id, there is no equality check, so every assignment reports a change,
                // even one that repeats the current value.
                _IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }
        private global::System.Int32 _IdChangeInfo;
        #endregion
    }
}
