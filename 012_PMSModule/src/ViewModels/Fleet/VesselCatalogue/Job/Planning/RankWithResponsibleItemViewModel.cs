/*
 * Pairs a rank entity with an optional active person for display. ActivePersonFullName gives the
 * person's name followed by the rank name in parentheses, or an empty string when no person is
 * set.
 */
using DBServices;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.ViewModel;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    class RankWithResponsibleItemViewModel : NotificationObject
    {
        private EntityItem<Rank> _RankEntity;
        public EntityItem<Rank> RankEntity { get { return _RankEntity; } private set { _RankEntity = value; RaisePropertyChanged(() => RankEntity); } }

        private Person _ActivePerson;
        /// <summary>
        /// Also raises the full-name change, since that text is derived from this person.
        /// </summary>
        public Person ActivePerson { get { return _ActivePerson; } set { _ActivePerson = value; RaisePropertyChanged(() => ActivePerson); RaisePropertyChanged(() => ActivePersonFullName); } }

        /// <summary>
        /// RankEntity and its Entity must be non-null whenever a person is set.
        /// </summary>
        public string ActivePersonFullName { get { return ActivePerson != null ? string.Format("{0} ({1})", ActivePerson.Name, RankEntity.Entity.Name) : string.Empty; } }

        public RankWithResponsibleItemViewModel(EntityItem<Rank> rank)
        {
            RankEntity = rank;
        }

        public RankWithResponsibleItemViewModel(EntityItem<Rank> rank, Person person)
            : this(rank)
        {
            ActivePerson = person;
        }
    }
}
