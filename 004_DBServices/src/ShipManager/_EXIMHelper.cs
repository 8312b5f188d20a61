/*
 * Maps three tables to Entity Framework objects: export records, import records, and the packages
 * both kinds of record point to. Each record holds a package id, ship number and name, a date, a
 * module type and an optional size; each package holds an id and a byte array. ExImContext is the
 * entry point: callers create it, reach each entity set through a lazily built ObjectSet or queue
 * new objects with the AddTo methods, and persist them through the inherited SaveChanges. Every
 * property setter tells the context's change tracker about the change before and after writing its
 * field. Records and packages are linked both ways, one reference per record and one collection
 * per relationship on the package, all kept by each entity's relationship manager.
 */
using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.ShipManager
{
    #region Contexts

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class ExImContext : ObjectContext
    {
        #region Constructors

        /// <summary>
        /// Initializes a new ExImContext object using the connection string found in the 'ExImContext' section of the application configuration file.
        /// </summary>
        public ExImContext() : base("name=ExImContext", "ExImContext")
        {
            // Lazy loading makes the first read of a navigation property such as C_Package or
            // C_ExportInfos on an attached entity query the database; without it those properties
            // stay empty until loaded explicitly. The "name=" form makes the base constructor look
            // up a connection string called ExImContext in the configuration file. The second
            // argument names the default container, which the entity set names below are resolved
            // against.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new ExImContext object.
        /// </summary>
        public ExImContext(String connectionString) : base(connectionString, "ExImContext")
        {
            // This repeats the parameterless constructor's setting, so lazy loading does not
            // depend on which constructor a caller picks. The string is passed straight to the
            // base class as the connection string, so it may be a full entity connection string or
            // a "name=" reference.
            this.ContextOptions.LazyLoadingEnabled = true;

        }

        /// <summary>
        /// Initialize a new ExImContext object.
        /// </summary>
        public ExImContext(EntityConnection connection) : base(connection, "ExImContext")
        {
            // The same setting applies when the caller supplies an EntityConnection; the context
            // then uses that connection instead of building one from configuration.
            this.ContextOptions.LazyLoadingEnabled = true;

        }

        #endregion

        #region ObjectSet Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_ExportInfo> C_ExportInfos
        {
            get
            {
                // The set is created on the first read and cached in _C_ExportInfos, so every
                // later read on this context returns the same ObjectSet.
                if ((_C_ExportInfos == null))
                {
                    // This string must match the entity set name in the container; a mismatch only
                    // shows up at run time, when the set is first created.
                    _C_ExportInfos = base.CreateObjectSet<C_ExportInfo>("C_ExportInfos");
                }
                return _C_ExportInfos;
            }
        }
        /// <summary>
        /// This field stays null until C_ExportInfos is first read.
        /// </summary>
        private ObjectSet<C_ExportInfo> _C_ExportInfos;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_ImportInfo> C_ImportInfos
        {
            get
            {
                // This uses the same create-once pattern as C_ExportInfos, bound to the
                // C_ImportInfos set.
                if ((_C_ImportInfos == null))
                {
                    _C_ImportInfos = base.CreateObjectSet<C_ImportInfo>("C_ImportInfos");
                }
                return _C_ImportInfos;
            }
        }
        private ObjectSet<C_ImportInfo> _C_ImportInfos;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_Package> C_Packages
        {
            get
            {
                if ((_C_Packages == null))
                {
                    // Packages use the same pattern. This set holds the entities at the far end of
                    // both record relationships.
                    _C_Packages = base.CreateObjectSet<C_Package>("C_Packages");
                }
                return _C_Packages;
            }
        }
        private ObjectSet<C_Package> _C_Packages;

        #endregion

        #region AddTo Methods

        /// <summary>
        /// Deprecated Method for adding a new object to the C_ExportInfos EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        internal void AddToC_ExportInfos(C_ExportInfo c_ExportInfo)
        {
            // AddObject puts the record into the Added state under the named set, and nothing is
            // written until the context saves. A package already assigned to the record's
            // C_Package is brought into the context along with it.
            base.AddObject("C_ExportInfos", c_ExportInfo);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the C_ImportInfos EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        internal void AddToC_ImportInfos(C_ImportInfo c_ImportInfo)
        {
            // This works the same as AddToC_ExportInfos, for import records; the set name string
            // must match the C_ImportInfos set exactly.
            base.AddObject("C_ImportInfos", c_ImportInfo);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the C_Packages EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        internal void AddToC_Packages(C_Package c_Package)
        {
            // Records that refer to this package through C_Package can be added before the same
            // save, so the package and its records are inserted together.
            base.AddObject("C_Packages", c_Package);
        }

        #endregion

    }

    #endregion

    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "ShipManager", Name = "C_ExportInfo")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    internal partial class C_ExportInfo : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new C_ExportInfo object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="date">Initial value of the Date property.</param>
        /// <param name="packageName">Initial value of the PackageName property.</param>
        /// <param name="idPackage">Initial value of the IdPackage property.</param>
        /// <param name="progModuleType">Initial value of the ProgModuleType property.</param>
        /// <param name="shipNumber">Initial value of the ShipNumber property.</param>
        /// <param name="shipName">Initial value of the ShipName property.</param>
        public static C_ExportInfo CreateC_ExportInfo(global::System.Int32 id, global::System.DateTime date, global::System.String packageName, global::System.Int32 idPackage, global::System.Int32 progModuleType, global::System.String shipNumber, global::System.String shipName)
        {
            // The factory sets every property the model marks non-nullable and leaves PackageSize
            // null. Because it goes through the setters, a null packageName, shipNumber or
            // shipName throws here, not later at save time.
            C_ExportInfo c_ExportInfo = new C_ExportInfo();
            // A new object's _Id is already 0, so passing id 0 makes the guarded Id setter do
            // nothing and raise no notifications. Passing 7, for example, runs the full setter
            // path.
            c_ExportInfo.Id = id;
            c_ExportInfo.Date = date;
            c_ExportInfo.PackageName = packageName;
            c_ExportInfo.IdPackage = idPackage;
            c_ExportInfo.ProgModuleType = progModuleType;
            c_ExportInfo.ShipNumber = shipNumber;
            c_ExportInfo.ShipName = shipName;
            return c_ExportInfo;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Id is the entity key. The equality guard makes writing back the current key a
                // no-op, so it never reports a key change to the tracker. Writing a different key
                // to a record attached to a context is rejected by the tracker when the change is
                // reported.
                if (_Id != value)
                {
                    // The Changing hook runs before the tracker is told and sees the new value
                    // while _Id still holds the old one. A partial method with no implementation
                    // is not called at all.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    // This call must come after the field write and pairs with the earlier
                    // ReportPropertyChanging. The tracker takes the new value as current and
                    // raises PropertyChanged for any listeners.
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        /// <summary>
        /// These are partial hook declarations; another part of this partial class may implement
        /// them to check or react to a new key.
        /// </summary>
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                // Unlike Id there is no equality guard, so assigning the current date still raises
                // both notifications and marks Date as modified on a tracked record.
                OnDateChanging(value);
                ReportPropertyChanging("Date");
                _Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
                OnDateChanged();
            }
        }
        private global::System.DateTime _Date;
        partial void OnDateChanging(global::System.DateTime value);
        partial void OnDateChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String PackageName
        {
            get
            {
                return _PackageName;
            }
            set
            {
                OnPackageNameChanging(value);
                ReportPropertyChanging("PackageName");
                // The false argument declares the value non-nullable. A null name throws a
                // ConstraintException here, before _PackageName is overwritten, while an empty
                // string passes.
                _PackageName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PackageName");
                OnPackageNameChanged();
            }
        }
        private global::System.String _PackageName;
        partial void OnPackageNameChanging(global::System.String value);
        partial void OnPackageNameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdPackage
        {
            get
            {
                return _IdPackage;
            }
            set
            {
                // Nothing in this setter reads or writes C_Package, so this id and the navigation
                // reference are assigned separately.
                OnIdPackageChanging(value);
                ReportPropertyChanging("IdPackage");
                _IdPackage = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPackage");
                OnIdPackageChanged();
            }
        }
        private global::System.Int32 _IdPackage;
        partial void OnIdPackageChanging(global::System.Int32 value);
        partial void OnIdPackageChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PackageSize
        {
            get
            {
                return _PackageSize;
            }
            set
            {
                // PackageSize is the one nullable scalar. The factory never sets it, so a new
                // record carries null until assigned, and null passes SetValidValue for a nullable
                // int.
                OnPackageSizeChanging(value);
                ReportPropertyChanging("PackageSize");
                _PackageSize = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PackageSize");
                OnPackageSizeChanged();
            }
        }
        private Nullable<global::System.Int32> _PackageSize;
        partial void OnPackageSizeChanging(Nullable<global::System.Int32> value);
        partial void OnPackageSizeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 ProgModuleType
        {
            get
            {
                return _ProgModuleType;
            }
            set
            {
                // No range check is applied, so any int, including zero or a negative number, is
                // stored as given.
                OnProgModuleTypeChanging(value);
                ReportPropertyChanging("ProgModuleType");
                _ProgModuleType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ProgModuleType");
                OnProgModuleTypeChanged();
            }
        }
        private global::System.Int32 _ProgModuleType;
        partial void OnProgModuleTypeChanging(global::System.Int32 value);
        partial void OnProgModuleTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String ShipNumber
        {
            get
            {
                return _ShipNumber;
            }
            set
            {
                OnShipNumberChanging(value);
                ReportPropertyChanging("ShipNumber");
                // The ship number is stored as a string, not a number. It is rejected when null,
                // like PackageName, but an empty string passes.
                _ShipNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ShipNumber");
                OnShipNumberChanged();
            }
        }
        private global::System.String _ShipNumber;
        partial void OnShipNumberChanging(global::System.String value);
        partial void OnShipNumberChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String ShipName
        {
            get
            {
                return _ShipName;
            }
            set
            {
                OnShipNameChanging(value);
                ReportPropertyChanging("ShipName");
                // The same null rule as ShipNumber applies. Neither setter checks the other, so
                // nothing here ties a ship number to a ship name.
                _ShipName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ShipName");
                OnShipNameChanged();
            }
        }
        private global::System.String _ShipName;
        partial void OnShipNameChanging(global::System.String value);
        partial void OnShipNameChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ExportInfo_Package", "C_Package")]
        public C_Package C_Package
        {
            get
            {
                // This returns the Value of the reference for the C_Package role in
                // FK_ExportInfo_Package. On an attached record with lazy loading on, the first
                // read fetches the package. The result is null when no package is related.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Package>("ShipManager.FK_ExportInfo_Package", "C_Package").Value;
            }
            // Assigning a package replaces this record's current link, and assigning null removes
            // it. The package's C_ExportInfos collection is adjusted to match through the
            // relationship manager.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Package>("ShipManager.FK_ExportInfo_Package", "C_Package").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_Package> C_PackageReference
        {
            get
            {
                // This returns the EntityReference itself rather than its Value, so callers can
                // call Load, check IsLoaded or read the related EntityKey without touching the
                // package object.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Package>("ShipManager.FK_ExportInfo_Package", "C_Package");
            }
            set
            {
                // Null is ignored and the current reference stays. A non-null reference built
                // elsewhere, such as one restored by the data contract serializer that DataMember
                // exposes this property to, is attached through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Package>("ShipManager.FK_ExportInfo_Package", "C_Package", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "ShipManager", Name = "C_ImportInfo")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    internal partial class C_ImportInfo : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new C_ImportInfo object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="date">Initial value of the Date property.</param>
        /// <param name="packageName">Initial value of the PackageName property.</param>
        /// <param name="idPackage">Initial value of the IdPackage property.</param>
        /// <param name="progModuleType">Initial value of the ProgModuleType property.</param>
        /// <param name="shipNumber">Initial value of the ShipNumber property.</param>
        /// <param name="shipName">Initial value of the ShipName property.</param>
        public static C_ImportInfo CreateC_ImportInfo(global::System.Int32 id, global::System.DateTime date, global::System.String packageName, global::System.Int32 idPackage, global::System.Int32 progModuleType, global::System.String shipNumber, global::System.String shipName)
        {
            // This has the same contract as CreateC_ExportInfo: every non-nullable property is
            // set, PackageSize stays null, and a null string argument throws from its setter.
            C_ImportInfo c_ImportInfo = new C_ImportInfo();
            c_ImportInfo.Id = id;
            c_ImportInfo.Date = date;
            c_ImportInfo.PackageName = packageName;
            c_ImportInfo.IdPackage = idPackage;
            c_ImportInfo.ProgModuleType = progModuleType;
            c_ImportInfo.ShipNumber = shipNumber;
            c_ImportInfo.ShipName = shipName;
            return c_ImportInfo;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // This is the same key guard as C_ExportInfo.Id. Import keys live in their own
                // entity set, so an import record and an export record may share an Id value.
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
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                // With no equality guard, assigning the same date again still reports a change to
                // the tracker.
                OnDateChanging(value);
                ReportPropertyChanging("Date");
                _Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
                OnDateChanged();
            }
        }
        private global::System.DateTime _Date;
        partial void OnDateChanging(global::System.DateTime value);
        partial void OnDateChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String PackageName
        {
            get
            {
                return _PackageName;
            }
            set
            {
                OnPackageNameChanging(value);
                ReportPropertyChanging("PackageName");
                // A null package name throws here; an empty string passes.
                _PackageName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PackageName");
                OnPackageNameChanged();
            }
        }
        private global::System.String _PackageName;
        partial void OnPackageNameChanging(global::System.String value);
        partial void OnPackageNameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdPackage
        {
            get
            {
                return _IdPackage;
            }
            set
            {
                OnIdPackageChanging(value);
                ReportPropertyChanging("IdPackage");
                // As in the export record, this setter leaves C_Package untouched.
                _IdPackage = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPackage");
                OnIdPackageChanged();
            }
        }
        private global::System.Int32 _IdPackage;
        partial void OnIdPackageChanging(global::System.Int32 value);
        partial void OnIdPackageChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PackageSize
        {
            get
            {
                return _PackageSize;
            }
            set
            {
                OnPackageSizeChanging(value);
                ReportPropertyChanging("PackageSize");
                // Null is allowed and is the value a record has right after the factory runs.
                _PackageSize = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PackageSize");
                OnPackageSizeChanged();
            }
        }
        private Nullable<global::System.Int32> _PackageSize;
        partial void OnPackageSizeChanging(Nullable<global::System.Int32> value);
        partial void OnPackageSizeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 ProgModuleType
        {
            get
            {
                return _ProgModuleType;
            }
            set
            {
                OnProgModuleTypeChanging(value);
                ReportPropertyChanging("ProgModuleType");
                // Any int is stored as given; no range check is applied.
                _ProgModuleType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ProgModuleType");
                OnProgModuleTypeChanged();
            }
        }
        private global::System.Int32 _ProgModuleType;
        partial void OnProgModuleTypeChanging(global::System.Int32 value);
        partial void OnProgModuleTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String ShipNumber
        {
            get
            {
                return _ShipNumber;
            }
            set
            {
                OnShipNumberChanging(value);
                ReportPropertyChanging("ShipNumber");
                // A null ship number throws a ConstraintException before the field changes; an
                // empty string is stored.
                _ShipNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ShipNumber");
                OnShipNumberChanged();
            }
        }
        private global::System.String _ShipNumber;
        partial void OnShipNumberChanging(global::System.String value);
        partial void OnShipNumberChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String ShipName
        {
            get
            {
                return _ShipName;
            }
            set
            {
                OnShipNameChanging(value);
                ReportPropertyChanging("ShipName");
                // This is the same non-null rule as ShipNumber, checked on its own.
                _ShipName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ShipName");
                OnShipNameChanged();
            }
        }
        private global::System.String _ShipName;
        partial void OnShipNameChanging(global::System.String value);
        partial void OnShipNameChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ImportInfo_Package", "C_Package")]
        public C_Package C_Package
        {
            get
            {
                // This reads through FK_ImportInfo_Package, not the export relationship, so an
                // import record and an export record can point at the same package without
                // affecting each other's links.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Package>("ShipManager.FK_ImportInfo_Package", "C_Package").Value;
            }
            // Assigning here updates the package's C_ImportInfos collection, not its
            // C_ExportInfos. Assigning null unlinks this record only.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Package>("ShipManager.FK_ImportInfo_Package", "C_Package").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_Package> C_PackageReference
        {
            get
            {
                // This exposes the reference object, so a caller can load or inspect the related
                // package on demand, as with the export record.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Package>("ShipManager.FK_ImportInfo_Package", "C_Package");
            }
            set
            {
                // A null assignment is ignored; only a non-null reference is attached.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Package>("ShipManager.FK_ImportInfo_Package", "C_Package", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "ShipManager", Name = "C_Package")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    internal partial class C_Package : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new C_Package object.
        /// </summary>
        /// <param name="idPackage">Initial value of the IdPackage property.</param>
        /// <param name="data">Initial value of the Data property.</param>
        public static C_Package CreateC_Package(global::System.Int32 idPackage, global::System.Byte[] data)
        {
            // A package has just these two properties, both non-nullable. A null data argument
            // throws from the Data setter, while an empty array passes.
            C_Package c_Package = new C_Package();
            c_Package.IdPackage = idPackage;
            c_Package.Data = data;
            return c_Package;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdPackage
        {
            get
            {
                return _IdPackage;
            }
            set
            {
                // This is the same key guard as the record classes. Because 0 is the field's
                // default, CreateC_Package(0, data) leaves IdPackage unchanged and raises no
                // notifications.
                if (_IdPackage != value)
                {
                    OnIdPackageChanging(value);
                    ReportPropertyChanging("IdPackage");
                    _IdPackage = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdPackage");
                    OnIdPackageChanged();
                }
            }
        }
        private global::System.Int32 _IdPackage;
        partial void OnIdPackageChanging(global::System.Int32 value);
        partial void OnIdPackageChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Byte[] Data
        {
            get
            {
                // Callers get the result of GetValidValue. To change the stored bytes, assign a
                // new array through the setter, because editing the returned array in place raises
                // none of the change notifications below.
                return StructuralObject.GetValidValue(_Data);
            }
            set
            {
                OnDataChanging(value);
                ReportPropertyChanging("Data");
                // A null array throws a ConstraintException. An array of any length, including
                // zero, is stored.
                _Data = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Data");
                OnDataChanged();
            }
        }
        private global::System.Byte[] _Data;
        partial void OnDataChanging(global::System.Byte[] value);
        partial void OnDataChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ExportInfo_Package", "C_ExportInfo")]
        public EntityCollection<C_ExportInfo> C_ExportInfos
        {
            get
            {
                // This collection holds the export records whose C_Package is this package; on an
                // attached package with lazy loading on, it is filled on first access. Adding a
                // record here sets that record's C_Package, and removing one clears it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_ExportInfo>("ShipManager.FK_ExportInfo_Package", "C_ExportInfo");
            }
            set
            {
                // A null assignment is ignored. A non-null collection is attached through
                // InitializeRelatedCollection, as happens when the data contract serializer
                // restores this property.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_ExportInfo>("ShipManager.FK_ExportInfo_Package", "C_ExportInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ImportInfo_Package", "C_ImportInfo")]
        public EntityCollection<C_ImportInfo> C_ImportInfos
        {
            get
            {
                // This is the same for import records, tracked through FK_ImportInfo_Package. A
                // package can hold export and import records at once, each kind in its own
                // collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_ImportInfo>("ShipManager.FK_ImportInfo_Package", "C_ImportInfo");
            }
            set
            {
                // Only a non-null collection is attached; null leaves the current collection in
                // place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_ImportInfo>("ShipManager.FK_ImportInfo_Package", "C_ImportInfo", value);
                }
            }
        }

        #endregion
    }

    #endregion

}
