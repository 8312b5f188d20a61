/*
 * A view model for a list of persons in one of three modes: fleet responsibles for a given ship,
 * or company responsibles or officers chosen by rank type. Both constructors set PersonalMode,
 * then call ViewModel_Initialize, which creates the commands and the PersonModifyViewModel and
 * loads the list. PersonList_Initialize is passed to the modify view model as its after-save
 * callback, so a save reloads the list and reselects a person. The list's CurrentChanged handler
 * refreshes command availability and forwards the selection to the modify view model. A successful
 * delete also reloads the list.
 */
using DBServices.UsualEntity;
using ImportExport;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Properties;
using PMSModule.UI.Directories;
using PMSModule.ViewModels.Services;
using PMSModule.ViewModels.Services.Directories;
using System;
using System.Collections.Generic;
using System.Windows.Data;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.ModifyVM;

namespace PMSModule.ViewModels.Directories
{
    class PersonsViewModel: NotificationObject
    {
        #region Properties

        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand ShowChageInfoPopupCommand { get; set; }

        public PersonModifyViewModel PersonModifyVM
        {
            get => _PersonModifyVM;
            private set
            {
                _PersonModifyVM = value;
                RaisePropertyChanged(() => PersonModifyVM);
            }
        }
        PersonModifyViewModel _PersonModifyVM;

        public ListCollectionView PersonList
        {
            get { return _PersonList; }
            private set
            {
                _PersonList = value;
                RaisePropertyChanged(() => PersonList);
            }
        }
        ListCollectionView _PersonList;

        public PersonMode PersonalMode
        {
            get { return _PersonalMode; }
            set
            {
                _PersonalMode = value;
                RaisePropertyChanged(() => PersonalMode);
            }
        }
        PersonMode _PersonalMode;

        public Ship CurrentShip
        {
            get { return _CurrentShip; }
            set
            {
                _CurrentShip = value;
                RaisePropertyChanged(() => CurrentShip);
            }
        }
        Ship _CurrentShip;

        /// <summary>
        /// Null when the list is not built yet or has no current item.
        /// </summary>
        UI_Person CurrentPerson => PersonList?.CurrentItem as UI_Person;

        /// <summary>
        /// OnShowChageInfoPopup sets this to true after change info loads; nothing in this class
        /// sets it back to false.
        /// </summary>
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set
            {
                _ShowChangeInfoPopup = value;
                RaisePropertyChanged(() => ShowChangeInfoPopup);
            }
        }
        bool _ShowChangeInfoPopup;

        #endregion Properties
        #region Constructor

        //for Ship managed
        public PersonsViewModel(Ship ship)
        {
            CurrentShip = ship;
            PersonalMode = PersonMode.ShipFleetResponsibles;
            ViewModel_Initialize();
        }

        //for Company personal
        public PersonsViewModel(Rank.Type RankTypeOfCompanyPersonal)
        {
            // Only Responsible and Officer are mapped; any other rank type leaves PersonalMode at
            // its default value.
            switch (RankTypeOfCompanyPersonal)
            {
                case Rank.Type.Responsible:
                    PersonalMode = PersonMode.CompanyFleetResponsibles;
                    break;
                case Rank.Type.Officer:
                    PersonalMode = PersonMode.CompanyOfficers;
                    break;
            }

            ViewModel_Initialize();
        }

        void ViewModel_Initialize()
        {
            AddNewCommand = new DelegateCommand(OnAddNew);
            EditCommand = new DelegateCommand(OnEdit, () => CurrentPerson != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => CurrentPerson != null);
            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChageInfoPopup);
            // PersonalMode must already be set, because the modify view model receives the mode
            // here. The commands must exist before PersonList_Initialize, whose CurrentChanged
            // handler raises them.
            PersonModifyVM = new PersonModifyViewModel(PersonList_Initialize, PersonalMode);

            PersonList_Initialize();
        }

        void PersonList_Initialize(UI_Person person = null)
        {
            // Without an explicit person, the current selection is kept, read from the old list
            // before that list is replaced.
            UI_Person _currPerson = person == null ? CurrentPerson : person;

            // The list is rebuilt from the service on every call, including each reload after a
            // save or delete.
            List<UI_Person> _persons = new PersonService().GetAll(PersonalMode);
            PersonList = new ListCollectionView(_persons);
            // Reselects the previous person in the new view when it can be found there.
            if (_currPerson != null)
                PersonList.MoveCurrentTo(_currPerson);

            // Called once by hand, before the handler is attached, so the commands and the modify
            // view model reflect the initial current item.
            PersonList_CurrentChanged(PersonList, null);
            // The handler is attached to the new view only; the replaced view is dropped.
            PersonList.CurrentChanged += PersonList_CurrentChanged;
        }

        #endregion Constructor
        #region Methods

        void PersonList_CurrentChanged(object sender, EventArgs e)
        {
            //AddNew command goes not in the account
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();

            // The modify view model stores this person, possibly null, and switches back to view
            // mode.
            PersonModifyVM.Person_CurrentChanged(CurrentPerson);
        }

        void OnAddNew()
        {
            PersonModifyVM.Initialize_ActionAdd();
        }

        void OnEdit()
        {
            PersonModifyVM.Initialize_ActionEdit();
        }

        void OnDelete()
        {
            if (CurrentPerson == null)
                return;

            // The list is reloaded only when the service reports success.
            if (new PersonService().DeleteOrSetUnactive(CurrentPerson, PersonalMode))
                PersonList_Initialize();
        }

        private void OnShowChageInfoPopup()
        {
            if (CurrentPerson == null)
                return;

            // The popup opens only when the change info was loaded.
            if (new PersonService().LoadChangeInfo(CurrentPerson))
                ShowChangeInfoPopup = true;
        }
        #endregion Methods

    }
}
