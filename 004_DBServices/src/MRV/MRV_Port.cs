using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.MRV
{
    /// <summary>
    /// Port of the MRV directory. The company keeps the directory and sends it one way to the
    /// ships; a port that is no longer wanted is made inactive, so the voyages keep it.
    /// </summary>
    public class MRV_Port : ChangingEntity<mrv_Port>
    {
        #region Properties

        internal static string EntitySetName { get { return "mrv_Ports"; } }
        internal static string EntityName { get { return "mrv_Port"; } }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        /// <summary>
        /// Port of the European Community.
        /// </summary>
        public bool IsEC
        {
            get { return _entity.IsEC; }
            set { _entity.IsEC = value; RaisePropertyChanged(() => IsEC); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.mrv_Port; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, false);
            }
        }

        #endregion

        #region Constructors

        public MRV_Port() : base(EntitySetName) { }
        public MRV_Port(int id) : base(EntitySetName, id) { }
        internal MRV_Port(mrv_Port entity) : base(EntitySetName, entity) { }
        internal MRV_Port(mrv_Port entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.mrv_Ports.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<mrv_Port> GetNewChangingIC_EntityObject()
        {
            return new MRV_Port();
        }

        #endregion

        /// <summary>
        /// Makes the port inactive through an imitator in a new context, so this instance stays as
        /// it was; the result is what the save reports.
        /// </summary>
        public bool MakeInActive()
        {
            var imitator = CreateSelfImitator() as MRV_Port;
            imitator.AttachEntityToNewContext(null);

            imitator.IsActive = false;
            return imitator.SaveComplex();
        }

        #region Get Methods

        public static List<MRV_Port> GetActivePortList()
        {
            return getList(true);
        }

        public static List<MRV_Port> GetAllPortList()
        {
            return getList(false);
        }

        private static List<MRV_Port> getList(bool onlyActive)
        {
            var result = new List<MRV_Port>();
            using (var context = CreateCurrentContext())
            {
                IQueryable<mrv_Port> query = context.mrv_Ports;
                if (onlyActive)
                    query = query.Where(i => i.IsActive);
                foreach (var item in query.OrderBy(i => i.Name))
                    result.Add(new MRV_Port(item));
            }
            return result;
        }

        /// <summary>
        /// True when another active port (not idPort) has this name.
        /// </summary>
        public static bool IsExistActivePortWithSameName(string name, int idPort)
        {
            using (var context = CreateCurrentContext())
            {
                return context.mrv_Ports.Any(i => i.IsActive && i.Name == name && i.Id != idPort);
            }
        }

        /// <summary>
        /// An inactive port (not idPort) with this name, so it can be made active again instead of
        /// a new one being created; null when there is none.
        /// </summary>
        public static MRV_Port GetNotActivePortWithSameName(string name, int idPort)
        {
            using (var context = CreateCurrentContext())
            {
                var item = context.mrv_Ports.FirstOrDefault(i => !i.IsActive && i.Name == name && i.Id != idPort);
                return item != null ? new MRV_Port(item) : null;
            }
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
