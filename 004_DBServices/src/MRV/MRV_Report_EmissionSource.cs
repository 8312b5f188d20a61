/*
 * Wraps one emission-source row for reports, with an optional ship id, a source name, four flags
 * and an uncertainty level. Every setter writes through to the row and raises a change
 * notification. GetForShip lists the sources ordered by name and decides who owns the context it
 * opens: with forEdit it stays open and is shared by every returned object; otherwise it is
 * disposed once the rows are wrapped.
 */
using System;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.MRV
{
    public class MRV_Report_EmissionSource : ChangingEntity<mrv_Report_EmissionSource>
    {
        internal static string EntitySetName
        {
            get { return "mrv_Report_EmissionSources"; }
        }

        internal static string EntityName
        {
            get { return "mrv_Report_EmissionSource"; }
        }

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set
            {
                _entity.IdShip = value;
                RaisePropertyChanged(() => this.IdShip);
            }
        }
        public string EmissionSource
        {
            get { return _entity.EmissionSource; }
            set
            {
                _entity.EmissionSource = value;
                RaisePropertyChanged(() => this.EmissionSource);
            }
        }
        /// <summary>
        /// A, B, C and D each read and write the row field of the same name and raise a change
        /// notification when set.
        /// </summary>
        public bool A
        {
            get { return _entity.A; }
            set
            {
                _entity.A = value;
                RaisePropertyChanged(() => this.A);
            }
        }
        public bool B
        {
            get { return _entity.B; }
            set
            {
                _entity.B = value;
                RaisePropertyChanged(() => this.B);
            }
        }
        public bool C
        {
            get { return _entity.C; }
            set
            {
                _entity.C = value;
                RaisePropertyChanged(() => this.C);
            }
        }
        public bool D
        {
            get { return _entity.D; }
            set
            {
                _entity.D = value;
                RaisePropertyChanged(() => this.D);
            }
        }

        public string LevelOfUncert
        {
            get { return _entity.LevelOfUncert; }
            set
            {
                _entity.LevelOfUncert = value;
                RaisePropertyChanged(() => this.LevelOfUncert);
            }
        }

        /// <summary>
        /// New object on each read: company-managed, one-way export and import.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company,
                    ChangingEntitySpecificity.ExportImportType.OneWay, true);
            }
        }

        public override EntityTypeVariant EntityType => EntityTypeVariant.mrv_Report_EmissionSource;

        public MRV_Report_EmissionSource() : base(EntitySetName) { }
        public MRV_Report_EmissionSource(int id) : base(EntitySetName, id) { }
        internal MRV_Report_EmissionSource(mrv_Report_EmissionSource entity) : base(EntitySetName, entity) { }
        /// <summary>
        /// The context is assigned after the base constructor runs instead of being passed to it.
        /// </summary>
        internal MRV_Report_EmissionSource(mrv_Report_EmissionSource entity, MainContext context) : base(EntitySetName, entity) { _context = context; }
        /// <summary>
        /// Single throws when no row has this id.
        /// </summary>
        protected override void loadEntityById(int id)
        {
            _entity = _context.mrv_Report_EmissionSources.Single(item => item.Id == id);
        }

        internal override ChangingEntity<mrv_Report_EmissionSource> GetNewChangingIC_EntityObject()
        {
            return new MRV_Report_EmissionSource();
        }

        /// <summary>
        /// With IsShip true every row is returned, since the database on a ship is assumed to hold
        /// only that ship's sources, and IdShip is ignored. Otherwise only rows matching IdShip are
        /// returned; a null IdShip compares against null in the query. forEdit is true when not given,
        /// as the directory that lists the sources edits them in place.
        /// </summary>
        public static System.Collections.Generic.List<MRV_Report_EmissionSource> GetForShip(int? IdShip, bool IsShip, bool forEdit = true)
        {
            System.Collections.Generic.List<MRV_Report_EmissionSource> resultList = new System.Collections.Generic.List<MRV_Report_EmissionSource>();
            // Not in a using block, because on the forEdit path the context must outlive this
            // method.
            MainContext cnt = MainContext.CreateCurrentContext();

            // Both branches order by EmissionSource; the query is not run until the foreach below.
            System.Linq.IOrderedQueryable<mrv_Report_EmissionSource> dbsource = IsShip ?
                cnt.mrv_Report_EmissionSources.OrderBy(i => i.EmissionSource) :
                cnt.mrv_Report_EmissionSources
                    .Where(i => ((i.IdShip == IdShip)))
                    .OrderBy(i => i.EmissionSource);

            // With forEdit the context is never disposed here, even if no rows come back; it lives
            // on in the returned objects.
            if (forEdit)
            {
                foreach (var item in dbsource)
                    resultList.Add(new MRV_Report_EmissionSource(item, cnt));
            }
            else
            {
                foreach (var item in dbsource)
                    resultList.Add(new MRV_Report_EmissionSource(item));
                cnt.Dispose();
            }

            return resultList;
        }
    }
}
