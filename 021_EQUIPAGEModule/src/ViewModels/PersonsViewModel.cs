/*
 * Loads the ranks and persons of one mode and lets the form add, save and delete persons and, for
 * a crew, their service periods. The constructor takes the ranks of the matching kind (crew ranks
 * for a crew, office ranks for the office) and the persons from the services. For a crew with a
 * check date it then asks the period service, person by person, whether each is on board. A failed
 * load leaves WasLoadedSuccessfully false, and ViewCreator then shows no form. Selecting a person
 * reloads its periods, and saving or deleting a period re-checks that person's on-board mark.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using EQUIPAGEModule.ViewModels.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using UIMessager.Services.Message;

namespace EQUIPAGEModule.ViewModels
{
    /// <summary>
    /// The persons of the office, or the crew of the current ship; for a crew the form marks who is
    /// on board on the check date and keeps the selected member's service periods.
    /// </summary>
    public class PersonsViewModel : NotificationObject
    {
        private readonly PersonService _service = new PersonService();
        private readonly PersonServiceTimeService _periodService = new PersonServiceTimeService();
        private UI_Person _SelectedPerson;
        private UI_PersonServiceTime _SelectedPeriod;

        public PersonMode Mode { get; private set; }

        /// <summary>
        /// The date the crew's presence is checked for; none when it is not known (no export yet).
        /// </summary>
        public DateTime? CheckDate { get; private set; }

        public bool UseLastExportDate { get; private set; }

        /// <summary>
        /// Every mode other than Office counts as crew.
        /// </summary>
        public bool IsCrew
        {
            get { return Mode != PersonMode.Office; }
        }

        public ObservableCollection<UI_Person> Persons { get; private set; }

        public ObservableCollection<UI_Rank> Ranks { get; private set; }

        public UI_Person SelectedPerson
        {
            get { return _SelectedPerson; }
            set
            {
                // Order matters: LoadPeriods sets SelectedPeriod, which already refreshes the
                // commands, and the final RaiseCanExecute covers the person-dependent commands in
                // any case.
                _SelectedPerson = value;
                RaisePropertyChanged(() => SelectedPerson);
                LoadPeriods();
                RaiseCanExecute();
            }
        }

        /// <summary>
        /// The service periods of the selected crew member (saved persons only).
        /// </summary>
        public ObservableCollection<UI_PersonServiceTime> Periods { get; private set; }

        public UI_PersonServiceTime SelectedPeriod
        {
            get { return _SelectedPeriod; }
            set
            {
                _SelectedPeriod = value;
                RaisePropertyChanged(() => SelectedPeriod);
                RaiseCanExecute();
            }
        }

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand AddPeriodCommand { get; private set; }
        public DelegateCommand SavePeriodCommand { get; private set; }
        public DelegateCommand DeletePeriodCommand { get; private set; }

        public bool WasLoadedSuccessfully { get; private set; }

        public PersonsViewModel(PersonMode mode, DateTime? checkDate, bool useLastExportDate)
        {
            Mode = mode;
            CheckDate = checkDate;
            UseLastExportDate = useLastExportDate;
            // A crew member needs the current ship's id as its ship, so adding to a crew waits
            // until a current ship is set; the office form always allows adding.
            AddCommand = new DelegateCommand(OnAdd, () => !IsCrew || Shared.Module.CurrentShipId.HasValue);
            SaveCommand = new DelegateCommand(OnSave, () => SelectedPerson != null);
            // Id > 0 marks a saved record, so a person added but not yet saved can't be deleted or
            // given periods.
            DeleteCommand = new DelegateCommand(OnDelete, () => SelectedPerson != null && SelectedPerson.Id > 0);
            AddPeriodCommand = new DelegateCommand(OnAddPeriod, () => IsCrew && SelectedPerson != null && SelectedPerson.Id > 0);
            SavePeriodCommand = new DelegateCommand(OnSavePeriod, () => SelectedPeriod != null);
            DeletePeriodCommand = new DelegateCommand(OnDeletePeriod, () => SelectedPeriod != null && SelectedPeriod.Id > 0);
            // Periods must exist before SelectedPerson is first set below, because LoadPeriods
            // clears it.
            Periods = new ObservableCollection<UI_PersonServiceTime>();

            var ranks = new RankService().GetAll(IsCrew ? Rank.Type.Responsible : Rank.Type.Officer);
            var persons = _service.GetAll(mode);
            // Both lists must load; a list that failed becomes an empty collection, so the
            // bindings never get null.
            WasLoadedSuccessfully = ranks != null && persons != null;
            Ranks = new ObservableCollection<UI_Rank>(ranks ?? Enumerable.Empty<UI_Rank>());
            Persons = new ObservableCollection<UI_Person>(persons ?? Enumerable.Empty<UI_Person>());
            // On-board marks are checked only when both lists loaded, and a failed check also
            // fails the load.
            if (WasLoadedSuccessfully)
                WasLoadedSuccessfully = MarkOnBoard();
            // Selecting the first person also loads its periods; with no persons, the selection
            // and the periods stay empty.
            SelectedPerson = Persons.FirstOrDefault();
        }

        private void RaiseCanExecute()
        {
            // The null check skips any command not yet assigned.
            foreach (var command in new[] { SaveCommand, DeleteCommand, AddPeriodCommand, SavePeriodCommand, DeletePeriodCommand })
                if (command != null) command.RaiseCanExecuteChanged();
        }

        private bool MarkOnBoard()
        {
            // The office, or a crew with no check date, has nothing to mark, and that counts as
            // success.
            if (!IsCrew || !CheckDate.HasValue)
                return true;
            foreach (var person in Persons)
            {
                bool? isOnBoard = _periodService.IsOnBoard(person.Id, CheckDate.Value);
                // A load error for any person stops the loop and fails the load. With three
                // persons and an error on the second, only the first keeps a fresh mark.
                if (!isOnBoard.HasValue)
                    return false;
                person.IsOnBoard = isOnBoard.Value;
            }
            return true;
        }

        private void LoadPeriods()
        {
            Periods.Clear();
            // Only a saved crew member has periods; a null result (load error) leaves the list
            // empty.
            if (IsCrew && SelectedPerson != null && SelectedPerson.Id > 0)
                foreach (var period in _periodService.GetAllForPerson(SelectedPerson.Id) ?? Enumerable.Empty<UI_PersonServiceTime>())
                    Periods.Add(period);
            SelectedPeriod = Periods.FirstOrDefault();
        }

        /// <summary>
        /// The selected person's on-board mark follows the periods once they change.
        /// </summary>
        private void MarkSelectedOnBoard()
        {
            if (!CheckDate.HasValue) return;
            bool? isOnBoard = _periodService.IsOnBoard(SelectedPerson.Id, CheckDate.Value);
            if (isOnBoard.HasValue) SelectedPerson.IsOnBoard = isOnBoard.Value;
        }

        private void OnAddPeriod()
        {
            // The new period opens today with no DateTo, so it is open-ended. Inserting it at
            // index 0 keeps the latest-first order that GetAllForPerson returns.
            var period = new UI_PersonServiceTime { IdPerson = SelectedPerson.Id, DateFrom = DateTime.Today };
            Periods.Insert(0, period);
            SelectedPeriod = period;
        }

        private void OnSavePeriod()
        {
            // IsValid goes through the indexer, which refuses a DateTo earlier than DateFrom.
            if (!SelectedPeriod.IsValid())
            {
                MsgInformation.Show(SelectedPeriod.Error);
                return;
            }
            // The person's rank lets the service ask before keeping an overlap with another person
            // of that rank. The on-board mark is updated only when the save succeeded.
            if (_periodService.AddOrSave(SelectedPeriod, SelectedPerson.IdRank))
                MarkSelectedOnBoard();
            RaiseCanExecute();
        }

        private void OnDeletePeriod()
        {
            // Delete runs only after the user answers Yes, and the list changes only when the
            // delete succeeded.
            if (MsgConfirm.Show() == MessageBoxResult.Yes && _periodService.Delete(SelectedPeriod))
            {
                Periods.Remove(SelectedPeriod);
                SelectedPeriod = Periods.FirstOrDefault();
                MarkSelectedOnBoard();
            }
        }

        private void OnAdd()
        {
            // A crew member gets the current ship, an office person none; the default rank is the
            // first in Ranks, which RankService sorts by name.
            var person = new UI_Person { IsActive = true, IdShip = IsCrew ? Shared.Module.CurrentShipId : null };
            if (Ranks.Any())
                person.IdRank = Ranks.First().Id;
            Persons.Add(person);
            SelectedPerson = person;
        }

        private void OnSave()
        {
            if (!SelectedPerson.IsValid())
            {
                MsgInformation.Show(SelectedPerson.Error);
                return;
            }
            bool wasChanged;
            if (SelectedPerson.Id > 0)
                _service.Save(SelectedPerson, out wasChanged);
            else
                _service.Add(SelectedPerson);
            // Save, Delete and the period commands depend on the person's Id, so they are
            // re-evaluated after saving.
            RaiseCanExecute();
        }

        private void OnDelete()
        {
            if (MsgConfirm.Show() == MessageBoxResult.Yes && _service.Delete(SelectedPerson))
            {
                // The person leaves the list only after a successful delete, and the first
                // remaining person, or none, is selected.
                Persons.Remove(SelectedPerson);
                SelectedPerson = Persons.FirstOrDefault();
            }
        }
    }
}
