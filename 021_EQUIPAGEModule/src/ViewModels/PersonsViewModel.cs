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
    /// The persons of the office, or the crew of the current ship; for a crew the form marks who is
    /// on board on the check date (by the person's service periods).
    /// </summary>
    public class PersonsViewModel : NotificationObject
    {
        private readonly PersonService _service = new PersonService();
        private UI_Person _SelectedPerson;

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
                RaiseCanExecute();
            }
        }

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }

        public bool WasLoadedSuccessfully { get; private set; }

        public PersonsViewModel(PersonMode mode, DateTime? checkDate, bool useLastExportDate)
        {
            Mode = mode;
            CheckDate = checkDate;
            UseLastExportDate = useLastExportDate;
            AddCommand = new DelegateCommand(OnAdd, () => !IsCrew || Shared.Module.CurrentShipId.HasValue);
            SaveCommand = new DelegateCommand(OnSave, () => SelectedPerson != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => SelectedPerson != null && SelectedPerson.Id > 0);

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
            foreach (var command in new[] { SaveCommand, DeleteCommand })
                if (command != null) command.RaiseCanExecuteChanged();
        }

        private bool MarkOnBoard()
        {
            if (!IsCrew || !CheckDate.HasValue)
                return true;
            try
            {
                var serving = PersonService.GetServing(Shared.Module.CurrentShip, Persons.Select(item => item.GetEntity()), CheckDate.Value);
                foreach (var person in Persons)
                    person.IsOnBoard = serving.Any(item => item.Id == person.Id);
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return false;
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
    }
}
