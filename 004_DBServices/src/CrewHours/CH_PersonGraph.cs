/*
 * Wraps a person's working-hours graph row for one term of service, with its term, mode key and
 * value as change-raising properties. The Mode wrapper is built lazily from the row's related
 * mode, and only when that relationship was loaded. GetAllForPersonTerm selects the mode in the
 * same query as each graph and disposes its context before the graphs are returned.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;

namespace DBServices.CrewHours
{
    /// <summary>
    /// Working-hours graph of a person for one term of service: the mode (Mode) and its value. The
    /// ship keeps the graphs and sends them one way to the company with their term.
    /// </summary>
    public class CH_PersonGraph : ChangingEntity<ch_PersonGraph>, IGraphMode
    {
        internal static string EntitySetName { get { return "ch_PersonGraphs"; } }

        public int IdPersonTerm
        {
            get { return _entity.IdPersonTerm; }
            set { _entity.IdPersonTerm = value; RaisePropertyChanged(() => IdPersonTerm); }
        }

        public int IdMode
        {
            get { return _entity.IdMode; }
            set { _entity.IdMode = value; RaisePropertyChanged(() => IdMode); }
        }

        public string Value
        {
            get { return _entity.Value; }
            set { _entity.Value = value; RaisePropertyChanged(() => Value); }
        }

        private CH_Mode _Mode;
        public CH_Mode Mode
        {
            get
            {
                // Returns null when the reference is not loaded or the row has no mode. Once
                // built, the wrapper is cached and reused, so later changes to the row's mode are
                // not picked up.
                if (_Mode == null && _entity.ch_ModeReference.IsLoaded && _entity.ch_Mode != null)
                    _Mode = new CH_Mode(_entity.ch_Mode);
                return _Mode;
            }
            // The setter changes only the cached wrapper; the row's mode key is set through
            // IdMode.
            set { _Mode = value; RaisePropertyChanged(() => Mode); }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.PersonGraph; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, true);
            }
        }

        public CH_PersonGraph() : base(EntitySetName) { }
        internal CH_PersonGraph(ch_PersonGraph entity) : base(EntitySetName, entity) { }

        internal override ChangingEntity<ch_PersonGraph> GetNewChangingIC_EntityObject()
        {
            return new CH_PersonGraph();
        }

        /// <summary>
        /// The graphs of one term of service, with their modes.
        /// </summary>
        public static IEnumerable<CH_PersonGraph> GetAllForPersonTerm(int idPersonTerm)
        {
            var result = new List<CH_PersonGraph>();
            using (var context = CreateCurrentContext())
            {
                // Each graph is selected together with its mode so that the mode is read by the
                // same query while the context is open. Only the graph is kept, and no order is
                // applied.
                foreach (var row in context.ch_PersonGraphs.Where(i => i.IdPersonTerm == idPersonTerm).Select(i => new { graph = i, mode = i.ch_Mode }))
                    result.Add(new CH_PersonGraph(row.graph));
            }
            return result;
        }
    }
}
