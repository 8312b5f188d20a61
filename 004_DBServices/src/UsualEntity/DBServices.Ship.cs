/*
 * Wraps one ship database record for data binding: each property reads and writes the underlying
 * C_Ship entity and raises a change notification. The related type, group and property values are
 * wrapped lazily, and only when the query that loaded the ship also loaded them. Add, save and
 * delete take a shared list of used contexts, so the ship and its children run in one caller-owned
 * transaction. Static finders open a context, query it, dispose it, then wrap the entity. The
 * UsualEntityManager part checks and removes records in other modules that point at a ship, user
 * or rank, depending on which projects are installed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using DBServices;
using DBServices.PMS;
using BaseLib;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Metadata.Edm;
using System.Data.EntityClient;
using System.Reflection;

namespace DBServices.UsualEntity
{
    public class Ship : C_Entity
    {
        #region (+) Static

        /// <summary>
        /// Passed to every base constructor to name the entity set the wrapper works against.
        /// </summary>
        internal static string EntitySetName
        {
            get { return "C_Ships"; }
        }

        internal static string EntityName
        {
            get { return "C_Ship"; }
        }

        #endregion (+)

        #region (+) Fields

        private ObservableCollection<ShipPropertyValue> _PropertyValues;
        private ShipType _Type;
        private ShipGroup _Group;
        private ShipSetting _Setting;

        #endregion (+) Fields

        #region (+) Properties
        
        /// <summary>
        /// Typed view over the base class's _entityObj; the getter throws InvalidCastException if
        /// the base holds another entity type.
        /// </summary>
        private DBServices.EDM.C_Ship _entity
        {
            get { return (DBServices.EDM.C_Ship)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; }
        }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => this.Name); }
        }

        public string Number
        {
            get { return _entity.Number; }
            set { _entity.Number = value; RaisePropertyChanged(() => this.Number); }
        }

        public DateTime? IssueDate
        {
            get { return _entity.IssueDate; }
            set { _entity.IssueDate = value; RaisePropertyChanged(() => this.IssueDate); }
        }

        public string Flag
        {
            get { return _entity.Flag; }
            set { _entity.Flag = value; RaisePropertyChanged(() => this.Flag); }
        }

        public int? IdShipType
        {
            get { return _entity.IdShipType; }
            set { _entity.IdShipType = value; RaisePropertyChanged(() => this.IdShipType); }
        }

        public int? IdShipGroup
        {
            get { return _entity.IdShipGroup; }
            set { _entity.IdShipGroup = value; RaisePropertyChanged(() => this.IdShipGroup); }
        }

        public int SortNumber
        {
            get { return _entity.SortNumber; }
            set { _entity.SortNumber = value; RaisePropertyChanged(() => this.SortNumber); }
        }

        public bool IsHidden
        {
            get { return _entity.IsHidden; }
            set { _entity.IsHidden = value; RaisePropertyChanged(() => this.IsHidden); }
        }

        /// <summary>
        /// Built only when IdShipType is set and the C_ShipType reference was loaded, for example
        /// by GetAll with loadFullInfo, and otherwise null until LoadShipType or the setter fills
        /// it. Once cached, it is kept even if IdShipType is changed later.
        /// </summary>
        public ShipType Type
        {
            get
            {
                if (_Type == null && IdShipType != null && _entity.C_ShipTypeReference.IsLoaded)
                    _Type = new ShipType(_entity.C_ShipType);
                return _Type;
            }
            set { _Type = value; RaisePropertyChanged(()=>this.Type); }
        }

        /// <summary>
        /// Same lazy rule as Type: wrapped only when IdShipGroup is set and the group reference was
        /// loaded, then cached in _Group.
        /// </summary>
        public ShipGroup Group
        {
            get
            {
                if (_Group == null && IdShipGroup != null && _entity.C_ShipGroupReference.IsLoaded)
                    _Group = new ShipGroup(_entity.C_ShipGroup);
                return _Group;
            }
            set { _Group = value; RaisePropertyChanged(()=>this.Group); }
        }

        public ShipSetting Setting
        {
            get { return _Setting; }
            set { _Setting = value; RaisePropertyChanged(() => this.Setting); }
        }

        public ObservableCollection<ShipPropertyValue> PropertyValues
        {
            get
            {
                // Returns null, not an empty list, when the navigation collection was not loaded.
                // Callers such as AddInTransact and SaveInTransact handle the null case.
                if (_PropertyValues == null && _entity.C_ShipPropertyValues.IsLoaded)
                {
                    // Built once from the loaded entities and cached, so later reads return this
                    // same collection rather than re-reading the entity.
                    _PropertyValues = new ObservableCollection<ShipPropertyValue>();
                    foreach (var item in _entity.C_ShipPropertyValues)
                        _PropertyValues.Add(new ShipPropertyValue(item));
                }
                return _PropertyValues;
            }
            set { _PropertyValues = value; RaisePropertyChanged(()=>this.PropertyValues); }
        }

        /// <summary>
        /// Maps any non-positive Id to null; Equals and GetHashCode compare this value, not Id.
        /// </summary>
        public int? ID
        {
            get
            {
                if (IsEmpty)
                    return null;
                else
                    return Id;
            }
        }

        public bool IsEmpty
        {
            get { return Id <= 0; }
        }

        #endregion (+) Properties

        #region (+) Ctors

        /// <summary>
        /// Creates a fresh entity whose IdShip is the int default 0, so IsEmpty is true and ID is
        /// null until the record is stored.
        /// </summary>
        public Ship()
            : base(EntitySetName)
        {
            _entity = new DBServices.EDM.C_Ship();
        }

        public Ship(string ShipName)
            : base(EntitySetName)
        {
            _entity = new DBServices.EDM.C_Ship();
            _entity.Name = ShipName;
        }

        public Ship(string ShipName, string ShipNumber, string ShipFlag)
            : base(EntitySetName)
        {
            _entity = new DBServices.EDM.C_Ship();
            _entity.Name = ShipName;
            _entity.Number = ShipNumber;
            _entity.Flag = ShipFlag;
        }

        public Ship(int id)
            : base(EntitySetName, id)
        {
        }

        internal Ship(DBServices.EDM.C_Ship entity)
            : base(EntitySetName, entity)
        {
        }

        #endregion (+) Ctors

        #region (+) Methods

        /// <summary>
        /// Loads the ship together with its property values, so the PropertyValues getter can build
        /// its list. First throws InvalidOperationException when no ship has this id, and the
        /// context is kept in _context rather than disposed.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.C_Ships
                .Include(ShipPropertyValue.EntitySetName)
                .Where(item => item.IdShip == id).First();
        }

        internal override C_Entity GetNewC_EntityObject()
        {
            return new Ship();
        }

        /// <summary>
        /// The ship itself is added first; only afterwards is its Id copied into each property
        /// value and the setting before they are added through the same context list.
        /// </summary>
        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            base.AddInTransact(ref listUsedContext);

            // A null collection counts as empty, and values whose Value is null are not stored;
            // for example, three values with one null Value add two rows.
            var listPropValues = (PropertyValues ?? new ObservableCollection<ShipPropertyValue>()).Where(i => i.Value != null).ToList();
            if (listPropValues.Count > 0)
            {
                foreach (var item in listPropValues)
                    item.IdShip = Id;
                new CEntityManager<ShipPropertyValue>().AddEntityListInTransact(listPropValues, ref listUsedContext);
            }

            if (Setting != null)
            {
                Setting.IdShip = Id;
                Setting.AddInTransact(ref listUsedContext);
            }
        }

        /// <summary>
        /// Returns true when anything was added or any save reported a change. Existing property
        /// values are not saved here; only new ones are.
        /// </summary>
        internal override bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            bool needSave = false;

            List<ShipPropertyValue> listPropValues;
            if (PropertyValues != null)
            {
                // Picks only unsaved values (Id 0) that carry a Value; a value already stored with
                // Id 5 is skipped even if edited.
                listPropValues = PropertyValues.Where(i => i.Id == 0 && i.Value != null).ToList();
                if (listPropValues.Count > 0)
                {
                    foreach (var item in listPropValues)
                        item.IdShip = Id;
                    new CEntityManager<ShipPropertyValue>().AddEntityListInTransact(listPropValues, ref listUsedContext);
                    needSave = true;
                }
            }

            if (Setting != null)
            {
                // A setting with Id 0 has never been stored, so it is linked to this ship and
                // added; otherwise its change info is refreshed before it is saved.
                if (Setting.Id == 0)
                {
                    Setting.IdShip = Id;
                    Setting.AddInTransact(ref listUsedContext);
                    needSave = true;
                }
                else
                {
                    Setting.UpdateChangeInfo();
                    needSave |= Setting.SaveInTransact(ref listUsedContext);
                }
            }

            // The base save runs last and its result is OR-ed in, so a false return from it cannot
            // clear a true set by the children.
            needSave |= base.SaveInTransact(ref listUsedContext);

            return needSave;
        }

        /// <summary>
        /// Order is PMS references first, then the ship's file links, then the ship row, all
        /// through the same context list.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            UsualEntityManager.DeleteReferenceInTransact(this, ref listUsedContext);

            var fileList = DBServices.UsualEntity.Ship_File.GetAllForShip(Id);
            foreach (var item in fileList)
                item.DeleteInTransact(ref listUsedContext);

            base.DeleteInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Hides the ship instead of deleting it: it sets IsHidden, clears type and group, saves
        /// only the ship's own fields, and removes its store reserves inside one transaction scope.
        /// </summary>
        public void Hide()
        {
            AttachEntityToNewContext(null);
            using (TransactionScope trs = dbEntity.CreateTransaction())
            {
                List<UsedContext> dbList = new List<UsedContext>();
                try
                {
                    IsHidden = true;
                    IdShipType = null;
                    IdShipGroup = null;
                    base.SaveInTransact(ref dbList);
                    var reserveList = PMS_StoreReserve.GetAllForShip(this);
                    foreach (var item in reserveList)
                        item.DeleteWithImitatorInTransact(ref dbList);

                    // Reserves tied to job plans are removed only when the running module is Ship.
                    if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
                    {
                        var reserveWhToJPList = PMS_StoreReserveForJobPlan.GetAllForShip(this);
                        foreach (var item in reserveWhToJPList)
                            item.DeleteWithImitatorInTransact(ref dbList);
                    }

                    // Changes are accepted on each context only after the scope is completed. If
                    // an exception is thrown earlier, the scope ends without Complete and nothing
                    // is accepted.
                    trs.Complete();

                    foreach (var db in dbList)
                        db.Context.AcceptAllChanges();
                }
                finally
                {
                    // Runs on success and on failure, so every context collected in dbList is
                    // handed back for disposal.
                    foreach (var db in dbList)
                        db.DisposeContextOnRequest();
                }
            }
        }

        #endregion (+) Methods

        #region (+) Static methods

        /// <summary>
        /// Builds one query: optional type and group includes, hidden ships filtered out unless
        /// showHidden, one id excluded, sorted by SortNumber then Name. For example, showHidden
        /// false and excludeShip 5 returns every visible ship except ship 5.
        /// </summary>
        public static ObservableCollection<Ship> GetAll(bool loadFullInfo
            , bool loadSettings = false, bool showHidden = false, int? excludeShip = null)
        {
            var list = new ObservableCollection<Ship>();
            using (var db = CreateCurrentContext())
            {
                var listq = db.C_Ships as ObjectQuery<DBServices.EDM.C_Ship>;
                if (loadFullInfo)
                {
                    // These includes load the references that the lazy Type and Group getters need
                    // before they will wrap anything.
                    listq = listq.Include(ShipType.EntityName);
                    listq = listq.Include(ShipGroup.EntityName);
                }
                IQueryable<DBServices.EDM.C_Ship> listC_Ship;
                if (!showHidden)
                    listC_Ship = listq.Where(i => !i.IsHidden);
                else
                    listC_Ship = listq.AsQueryable();
                if (excludeShip != null)
                    listC_Ship = listC_Ship.Where(i => i.IdShip != excludeShip);
                listC_Ship = listC_Ship.OrderBy(item => item.SortNumber).ThenBy(item => item.Name);
                foreach (var item in listC_Ship)
                    list.Add(new Ship(item));

                // Runs a separate query for each ship while the outer context is still open; ships
                // with no setting keep Setting null.
                if (loadSettings)
                {
                    foreach (var item in list)
                    {
                        ShipSetting ss = ShipSetting.GetForShip(item.Id, false);
                        if (ss != null)
                            item.Setting = ss;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Both name and number must match exactly, and hidden ships are never returned; gives null
        /// when nothing matches.
        /// </summary>
        public static Ship GetShipByNameAndIMO(string shipName, string imo)
        {
            DBServices.EDM.C_Ship entity = null;
            using (var db = CreateCurrentContext())
            {
                entity = db.C_Ships.FirstOrDefault(item => item.Name == shipName && item.Number == imo && !item.IsHidden);
            }
            if (entity == null)
                return null;
            else
                return new Ship(entity);
        }

        /// <summary>
        /// With several visible ships sharing a number, the query has no ordering, so which one
        /// comes back is not fixed.
        /// </summary>
        public static Ship GetShipByIMO(string imo)
        {
            DBServices.EDM.C_Ship entity = null;
            using (var db = CreateCurrentContext())
            {
                entity = db.C_Ships.FirstOrDefault(item => item.Number == imo && !item.IsHidden);
            }
            if (entity == null)
                return null;
            else
                return new Ship(entity);
        }

        /// <summary>
        /// With showHidden true, a hidden ship is also returned; otherwise it gives null as if the
        /// ship did not exist.
        /// </summary>
        public static Ship GetShipById(int shipId, bool showHidden)
        {
            DBServices.EDM.C_Ship entity = null;
            using (var db = CreateCurrentContext())
            {
                entity = db.C_Ships.Where(item => item.IdShip == shipId && (showHidden || !item.IsHidden)).FirstOrDefault();
            }
            return entity == null ? null : new Ship(entity);
        }

        #endregion (+) Static methods

        /// <summary>
        /// Replaces any cached collection with freshly queried values and raises PropertyChanged
        /// through the setter.
        /// </summary>
        public void LoadPropertiesValues()
        {
            PropertyValues = ShipPropertyValue.GetAllForShip(this);
        }

        /// <summary>
        /// Does nothing when a type is already present or none is assigned; otherwise it loads the
        /// type by its id.
        /// </summary>
        public void LoadShipType()
        {
            if (Type != null)
                return;
            if (IdShipType == null)
                return;
            Type = new ShipType(IdShipType.Value);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Two unsaved ships compare equal, because both have a null ID; for example, Id 0 and Id
        /// -1 both give null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is Ship))
                return false;
            else
                return ID.Equals((obj as Ship).ID);
        }
        /// <summary>
        /// Matches Equals by hashing ID, so all unsaved ships share the hash of a null int?, which
        /// is 0.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }

    internal static partial class UsualEntityManager
    {
        /// <summary>
        /// A user counts as referenced only when PMS or CrewHours is installed and the user has
        /// change-info records or export/import packages.
        /// </summary>
        public static bool HasReference(User user)
        {
            if ((AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.PMS)
                || AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.CrewHours))
                && ChangeInfoRecord.HasChangeInfoByUser(user.Id))
            {
                return true;
            }

            if ((AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.PMS)
                || AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.CrewHours))
                && ExportImportPackage.HasPackagesLoadedOrCreatedByUser(user.Id))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The person check needs PMS or CrewHours, while the job and template-job checks need PMS
        /// alone.
        /// </summary>
        public static bool HasReference(Rank rank)
        {
            if ((AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.PMS)
                || AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.CrewHours))
                && Person.HasRank(rank.Id))
            {
                return true;
            }
            if (AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.PMS)
                && (DBServices.PMS.PMS_Job.HasRank(rank.Id)
                || DBServices.PMS.PMS_TJob.HasRank(rank.Id)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does nothing unless PMS is installed. It then deletes the objects returned by
        /// GetHeardObjectsForShip with their children, then the ship's counters, spare links and
        /// file records.
        /// </summary>
        internal static void DeleteReferenceInTransact(Ship ship, ref List<UsedContext> listUsedContext)
        {
            if (AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.PMS))
            {
                var heardObjList = DBServices.PMS.PMS_Object.GetHeardObjectsForShip(ship.Id);
                foreach (var item in heardObjList)
                    item.DeleteWithChildrenInTransact(ref listUsedContext);

                var counterList = DBServices.PMS.PMS_Counter.GetAllForShip(ship.Id);
                foreach (var item in counterList)
                    item.DeleteInTransact(ref listUsedContext);

                var ssList = DBServices.PMS.PMS_Spare_Ship.GetAllForShip(ship.Id);
                foreach (var item in ssList)
                    item.DeleteInTransact(ref listUsedContext);

                var fileList = DBServices.PMS.PMS_FileInfo_Ship.GetAllForShip(ship.Id);
                foreach (var item in fileList)
                    item.DeleteInTransact(ref listUsedContext);
            }
        }

    }
}
