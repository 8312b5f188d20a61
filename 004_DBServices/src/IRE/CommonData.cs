/*
 * Defines the CommonData entity of the IRE model: one change-tracked row type with an integer key,
 * a required ProgramVersion string and three nullable update fields. Unlike the other IRE entities
 * here it is public and has no navigation properties. Its setters use the same sequence: partial
 * Changing hook, ReportPropertyChanging, SetValidValue, store, ReportPropertyChanged, partial
 * Changed hook.
 */
namespace DBServices.IRE
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="IRE", Name="CommonData")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CommonData : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new CommonData object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="programVersion">Initial value of the ProgramVersion property.</param>
        public static CommonData CreateCommonData(int id, global::System.String programVersion)
        {
            // ProgramVersion is passed through a setter that throws on null, so CreateCommonData
            // with a null version fails before it returns. The three update fields start null.
            CommonData commonData = new CommonData();
            commonData.Id = id;
            commonData.ProgramVersion = programVersion;
            return commonData;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {						
                // As in the other entities, only the key setter compares first. Assigning the
                // current Id makes no change report, and a real change belongs before the row is
                // tracked.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private int _Id;
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UpdatesDate
        {
            get
            {
                return _UpdatesDate;
            }
            set
            {
                OnUpdatesDateChanging(value);
                ReportPropertyChanging("UpdatesDate");
                _UpdatesDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdatesDate");
                OnUpdatesDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _UpdatesDate;
        partial void OnUpdatesDateChanging(Nullable<global::System.DateTime> value);
        partial void OnUpdatesDateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UpdatesVersion
        {
            get
            {
                return _UpdatesVersion;
            }
            set
            {
                OnUpdatesVersionChanging(value);
                ReportPropertyChanging("UpdatesVersion");
                // Null is allowed and no range is checked: any int, including zero or a negative
                // value, is stored.
                _UpdatesVersion = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdatesVersion");
                OnUpdatesVersionChanged();
            }
        }
        private Nullable<global::System.Int32> _UpdatesVersion;
        partial void OnUpdatesVersionChanging(Nullable<global::System.Int32> value);
        partial void OnUpdatesVersionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UpdatesProgramWorkStatus
        {
            get
            {
                return _UpdatesProgramWorkStatus;
            }
            set
            {
                OnUpdatesProgramWorkStatusChanging(value);
                ReportPropertyChanging("UpdatesProgramWorkStatus");
                // A nullable bool, so it has three states: true, false and null. Code reading it
                // has to handle null separately from false.
                _UpdatesProgramWorkStatus = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdatesProgramWorkStatus");
                OnUpdatesProgramWorkStatusChanged();
            }
        }
        private Nullable<global::System.Boolean> _UpdatesProgramWorkStatus;
        partial void OnUpdatesProgramWorkStatusChanging(Nullable<global::System.Boolean> value);
        partial void OnUpdatesProgramWorkStatusChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ProgramVersion
        {
            get
            {
                return _ProgramVersion;
            }
            set
            {
                OnProgramVersionChanging(value);
                ReportPropertyChanging("ProgramVersion");
                // The false argument marks the column non-nullable, so SetValidValue throws on a
                // null string. An empty string is not null and passes.
                _ProgramVersion = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ProgramVersion");
                OnProgramVersionChanged();
            }
        }
        private global::System.String _ProgramVersion;
        partial void OnProgramVersionChanging(global::System.String value);
        partial void OnProgramVersionChanged();

        #endregion
    }
}
