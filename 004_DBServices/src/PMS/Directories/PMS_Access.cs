/*
 * Wraps a user's pms_Access row, which holds the PMS rights flags and an optional crew member, and
 * manages the partitions the user is assigned. The assigned partitions are not loaded with the
 * access: GetAvailableForUserPartitions reads them into UserPartitions, and SetPartitions rewrites
 * them in the store in one transaction. PMS_User_Partition is a read-only view of one assignment
 * row.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Доступ пользователя к PMS: управление каталогом судна и шаблонами, все разделы или только
    /// назначенные (UserPartitions), и член экипажа, которым является пользователь.
    /// </summary>
    public class PMS_Access : MainEntity
    {
        internal static string EntitySetName { get { return "pms_Accesses"; } }
        internal static string EntityName { get { return "pms_Access"; } }

        /// <summary>
        /// Typed view of the base entity field; reads cast it, so it must hold a pms_Access.
        /// </summary>
        private pms_Access _entity { get { return (pms_Access)_entityObj; } set { _entityObj = value; } }
        private Person _Person;

        public override int Id { get { return _entity.Id; } set { _entity.Id = value; } }
        public int IdUser { get { return _entity.IdUser; } set { _entity.IdUser = value; RaisePropertyChanged(() => IdUser); } }
        public bool ShipCatalogueManage { get { return _entity.ShipCatalogueManage; } set { _entity.ShipCatalogueManage = value; RaisePropertyChanged(() => ShipCatalogueManage); } }
        public bool TemplatesManage { get { return _entity.TemplatesManage; } set { _entity.TemplatesManage = value; RaisePropertyChanged(() => TemplatesManage); } }
        public bool AccessToAllPartitions { get { return _entity.AccessToAllPartitions; } set { _entity.AccessToAllPartitions = value; RaisePropertyChanged(() => AccessToAllPartitions); } }
        /// <summary>
        /// Clearing _Person makes Person rebuild for the new id.
        /// </summary>
        public int? IdPerson { get { return _entity.IdPerson; } set { _entity.IdPerson = value; _Person = null; RaisePropertyChanged(() => IdPerson); RaisePropertyChanged(() => IsPerson); } }

        /// <summary>Пользователь - член экипажа</summary>
        public bool IsPerson { get { return IdPerson.HasValue; } }

        public Person Person
        {
            get
            {
                // Uses the person loaded with the access when there is one, else builds one from
                // the id; with no IdPerson it stays null.
                if (_Person == null && IdPerson.HasValue)
                    _Person = _entity.C_PersonReference.IsLoaded && _entity.C_Person != null ? new Person(_entity.C_Person) : new Person(IdPerson.Value);
                return _Person;
            }
            // Writes the entity field directly rather than through IdPerson, whose setter would
            // clear the person just set; a null person clears IdPerson.
            set { _Person = value; _entity.IdPerson = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => Person); RaisePropertyChanged(() => IsPerson); }
        }

        /// <summary>Назначенные пользователю разделы (после GetAvailableForUserPartitions)</summary>
        public List<PMS_User_Partition> UserPartitions { get; private set; }

        /// <summary>
        /// A new access starts with a fresh, unsaved entity.
        /// </summary>
        public PMS_Access() : base(EntitySetName) { _entity = new pms_Access(); }
        public PMS_Access(int id) : base(EntitySetName, id) { }
        internal PMS_Access(pms_Access entity) : base(EntitySetName, entity) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.pms_Accesses.Include(Person.EntityName).Single(item => item.Id == id);
        }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new PMS_Access();
        }

        /// <summary>Доступ пользователя; null when none</summary>
        public static PMS_Access GetForUser(int idUser)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // The first access row of the user is taken, with its person included.
                pms_Access entity = context.pms_Accesses.Include(Person.EntityName).FirstOrDefault(item => item.IdUser == idUser);
                return entity != null ? new PMS_Access(entity) : null;
            }
        }

        /// <summary>Загружает назначенные пользователю разделы (with the partitions when asked)</summary>
        public void GetAvailableForUserPartitions(bool loadPartitions)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int idUser = IdUser;
                // Partitions are included only when asked, so PMS_User_Partition.Partition stays
                // null otherwise.
                var query = loadPartitions ? context.pms_User_Partitions.Include(PMS_Partition.EntityName) : context.pms_User_Partitions;
                // Replaces the whole list on each call.
                UserPartitions = query.Where(item => item.IdUser == idUser).ToList().Select(item => new PMS_User_Partition(item)).ToList();
            }
            RaisePropertyChanged(() => UserPartitions);
        }

        /// <summary>Назначает пользователю разделы: the others are taken away, the new ones added, in one transaction</summary>
        public void SetPartitions(List<int> idPartitions)
        {
            ExecuteInTransaction(list =>
            {
                MainContext context = CreateCurrentContext();
                int idUser = IdUser;
                List<pms_User_Partition> current = context.pms_User_Partitions.Where(item => item.IdUser == idUser).ToList();
                // Assignments missing from the new list are deleted.
                foreach (pms_User_Partition item in current.Where(item => !idPartitions.Contains(item.IdPartition)))
                    context.DeleteObject(item);
                // Only ids not yet assigned are added, once each: current {1, 2} with [2, 3, 3]
                // deletes 1 and adds 3.
                foreach (int idPartition in idPartitions.Where(id => !current.Any(item => item.IdPartition == id)).Distinct())
                    context.AddTopms_User_Partitions(new pms_User_Partition { IdUser = idUser, IdPartition = idPartition });
                context.SaveChanges(System.Data.Objects.SaveOptions.DetectChangesBeforeSave);
                // The saved context goes to the transaction's list of used contexts.
                list.Add(new UsedContext(context, true));
            });
        }
    }

    /// <summary>Раздел, назначенный пользователю</summary>
    public class PMS_User_Partition
    {
        /// <summary>
        /// Read-only: every value comes straight from the wrapped row.
        /// </summary>
        private readonly pms_User_Partition _entity;

        internal PMS_User_Partition(pms_User_Partition entity) { _entity = entity; }

        public int IdUser { get { return _entity.IdUser; } }
        /// <summary>
        /// Partition below builds a new wrapper on each read and is null unless the partition was
        /// included.
        /// </summary>
        public int IdPartition { get { return _entity.IdPartition; } }

        /// <summary>Раздел (if loaded with it)</summary>
        public PMS_Partition Partition { get { return _entity.pms_PartitionReference.IsLoaded && _entity.pms_Partition != null ? new PMS_Partition(_entity.pms_Partition) : null; } }
    }
}
