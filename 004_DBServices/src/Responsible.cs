/*
 * Wraps a responsible-person row that has a name and a post. Setting either one raises a
 * property-change notification. GetAll lists every row sorted by name. HasObservations checks
 * whether the person is referenced by company answers or fleet inner answers. Each of these opens
 * and disposes its own context.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DBServices.EDM;
using System.Linq.Expressions;
using System.Data.Objects.DataClasses;

namespace DBServices
{
    public class Responsible : MainEntity
    {
        #region Properties

        internal static string EntitySetName
        {
            get { return "C_Responsibles"; }
        }

        internal static string EntityName
        {
            get { return "C_Responsible"; }
        }

        /// <summary>
        /// Typed view of the base entity object. The cast throws if the base holds a different
        /// type.
        /// </summary>
        C_Responsible _entity
        {
            get
            {
                return (C_Responsible)_entityObj;
            }
            set
            {
                _entityObj = value;
            }
        }

        public override int Id
        {
            get { return _entity.IdResponsible; }
            // The setter ignores the value, so the id can only come from the row's IdResponsible.
            set { return; }
        }

        public string Name
        {
            get
            {
                return _entity.Name;
            }
            set
            {
                _entity.Name = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Name"));
            }
        }

        public string Post
        {
            get
            {
                return _entity.Post;
            }
            set
            {
                _entity.Post = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Post"));
            }
        }

        #endregion
        #region Constructors

        public Responsible()
            : base(EntitySetName)
        {
            _entity = new C_Responsible();
        }

        public Responsible(int id)
            : base(EntitySetName, id)
        {
        }

        internal Responsible(C_Responsible entity)
            : base(EntitySetName, entity)
        {
        }

        #endregion
        #region Methods

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();

            // First throws if no row has this id.
            _entity = _context.C_Responsibles.Where(item => item.IdResponsible == id).First();
        }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new Responsible();
        }

        public static ObservableCollection<Responsible> GetAll()
        {
            var result = new ObservableCollection<Responsible>();

            using (var context = CreateCurrentContext())
            {
                // The rows are read with ToList before being wrapped, so the wrappers are built
                // from loaded rows, and the context is disposed afterward.
                var records = context.C_Responsibles.OrderBy(item => item.Name).ToList();
                foreach (var item in records)
                    result.Add(new Responsible(item));
            }

            return result;
        }

        /// <summary>
        /// Returns true as soon as one table has a matching answer. The fleet table is queried only
        /// when the company table has none. Each query counts all matching rows rather than
        /// stopping at the first.
        /// </summary>
        public bool HasObservations()
        {
            using (var context = CreateCurrentContext())
            {
                // account observation for company
                if (context.iaa_AnswerCompanies.Where(item => item.C_Responsible.IdResponsible == this.Id).Count() > 0)
                    return true;

                // account observation for flot
                if (context.iaa_AnswerFlotInners.Where(item => item.C_Responsible.IdResponsible == this.Id).Count() > 0)
                    return true;
            }

            return false;
        }

        #endregion

        public override string ToString()
        {
            // Returns null when the name is not set.
            return Name;
        }
    }
}
