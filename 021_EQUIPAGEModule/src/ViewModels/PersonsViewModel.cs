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
using UIMessager.Services.UserMsgManager;

namespace EQUIPAGEModule.ViewModels
{
    /// <summary>
    /// The persons of the office, or the crew of the current ship with the periods each serves on
    /// board; for a crew the form marks who is on board on the check date.
    /// </summary>
    public class PersonsViewModel : NotificationObject
    {
        private readonly PersonService _service = new PersonService();
        private UI_Person _SelectedPerson;
        private PersonServiceTime _SelectedTerm;
        private ObservableCollection<PersonServiceTime> _Terms;

        public PersonMode Mode { get; private set; }

        /// <summary>
        /// The date the crew's presence is checked for; none when it is not known (no export yet).
        /// </summary>
        public DateTime? CheckDate { get; private set; }

        public bool UseLastExportDate { get; private set; }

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
                _SelectedPerson = value;
                RaisePropertyChanged(() => SelectedPerson);
                LoadTerms();
                RaiseCanExecute();
            }
        }

        /// <summary>
        /// The periods the selected crew member serves on board.
        /// </summary>
        public ObservableCollection<PersonServiceTime> Terms
        {
            get { return _Terms; }
            private set { _Terms = value; RaisePropertyChanged(() => Terms); }
        }

        public PersonServiceTime SelectedTerm
        {
            get { return _SelectedTerm; }
            set { _SelectedTerm = value; RaisePropertyChanged(() => SelectedTerm); RaiseCanExecute(); }
        }

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand AddTermCommand { get; private set; }
        public DelegateCommand SaveTermCommand { get; private set; }
        public DelegateCommand DeleteTermCommand { get; private set; }

        public bool WasLoadedSuccessfully { get; private set; }

        public PersonsViewModel(PersonMode mode, DateTime? checkDate, bool useLastExportDate)
        {
            Mode = mode;
            CheckDate = checkDate;
            UseLastExportDate = useLastExportDate;
            AddCommand = new DelegateCommand(OnAdd, () => !IsCrew || Shared.Module.CurrentShipId.HasValue);
            SaveCommand = new DelegateCommand(OnSave, () => SelectedPerson != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => SelectedPerson != null && SelectedPerson.Id > 0);
            AddTermCommand = new DelegateCommand(OnAddTerm, () => IsCrew && SelectedPerson != null && SelectedPerson.Id > 0);
            SaveTermCommand = new DelegateCommand(OnSaveTerm, () => SelectedTerm != null);
            DeleteTermCommand = new DelegateCommand(OnDeleteTerm, () => SelectedTerm != null && SelectedTerm.Id > 0);

            var ranks = new RankService().GetAll(IsCrew ? Rank.Type.Responsible : Rank.Type.Officer);
            var persons = _service.GetAll(mode);
            WasLoadedSuccessfully = ranks != null && persons != null;
            Ranks = new ObservableCollection<UI_Rank>(ranks ?? Enumerable.Empty<UI_Rank>());
            Persons = new ObservableCollection<UI_Person>(persons ?? Enumerable.Empty<UI_Person>());
            if (WasLoadedSuccessfully)
                WasLoadedSuccessfully = MarkOnBoard();
            SelectedPerson = Persons.FirstOrDefault();
        }

        private void RaiseCanExecute()
        {
            foreach (var command in new[] { SaveCommand, DeleteCommand, AddTermCommand, SaveTermCommand, DeleteTermCommand })
                if (command != null) command.RaiseCanExecuteChanged();
        }

        private bool MarkOnBoard()
        {
            if (!IsCrew || !CheckDate.HasValue)
                return true;
            try
            {
                foreach (var person in Persons)
                    person.IsOnBoard = person.IsActive && PersonService.IsServing(person.Id, CheckDate.Value.Date);
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return false;
        }

        private void LoadTerms()
        {
            Terms = new ObservableCollection<PersonServiceTime>();
            if (!IsCrew || SelectedPerson == null || SelectedPerson.Id <= 0)
                return;
            try
            {
                Terms = new ObservableCollection<PersonServiceTime>(PersonServiceTime.GetAllForPerson(SelectedPerson.Id).OrderBy(item => item.DateFrom));
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
        }

        private void OnAdd()
        {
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
            RaiseCanExecute();
        }

        private void OnDelete()
        {
            if (MsgConfirm.Show() == MessageBoxResult.Yes && _service.Delete(SelectedPerson))
            {
                Persons.Remove(SelectedPerson);
                SelectedPerson = Persons.FirstOrDefault();
            }
        }

        private void OnAddTerm()
        {
            var term = new PersonServiceTime { IdPerson = SelectedPerson.Id, DateFrom = DateTime.Today };
            Terms.Add(term);
            SelectedTerm = term;
        }

        private void OnSaveTerm()
        {
            if (SelectedTerm.DateTo.HasValue && SelectedTerm.DateTo.Value < SelectedTerm.DateFrom)
            {
                MsgInformation.Show(global::Resources.Properties.Resources.mErIncorrectInputDatePeriod);
                return;
            }
            try
            {
                if (SelectedTerm.Id > 0)
                    SelectedTerm.Save();
                else
                    SelectedTerm.Add();
                MarkOnBoard();
                RaiseCanExecute();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Save, ex); }
        }

        private void OnDeleteTerm()
        {
            if (MsgConfirm.Show() != MessageBoxResult.Yes)
                return;
            try
            {
                SelectedTerm.Delete();
                Terms.Remove(SelectedTerm);
                SelectedTerm = null;
                MarkOnBoard();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Delete, ex); }
        }
    }
}
