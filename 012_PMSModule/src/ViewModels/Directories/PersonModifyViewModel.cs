/*
 * Drives the add, edit and view form for a single person, built on ViewAndModifyTViewModel. The
 * owning list calls Person_CurrentChanged with the selected person, which stores it and switches
 * to view mode. Adding creates a new person through PersonService for the stored mode, editing
 * reloads the selected person by Id, and viewing shows the stored instance directly. The rank
 * choices are loaded on the first add or edit, with the rank type picked from the mode.
 */
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI.Directories;
using PMSModule.ViewModels.Services;
using PMSModule.ViewModels.Services.Directories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.ModifyVM;
using System.Windows;
using Resources.Validators;
using BaseLib.Services;

namespace PMSModule.ViewModels.Directories
{
    partial class PersonModifyViewModel : ViewAndModifyTViewModel<UI_Person>
    {
        #region Properties

        public ListCollectionView RankList
        {
            get { return _RankList; }
            private set
            {
                _RankList = value;
                RaisePropertyChanged(() => RankList);
            }
        }
        ListCollectionView _RankList;

        UI_Person _SourceTPerson;
        PersonMode _Mode;

        #endregion Properties
        #region Constructor

        public PersonModifyViewModel(AfterSavingChanges onModifyCommandExecute, PersonMode mode)
            : base(onModifyCommandExecute)
        {
            _Mode = mode;
        }

        public void Person_CurrentChanged(UI_Person tPerson)
        {
            _SourceTPerson = tPerson;
            // Every selection change returns the form to view mode for the new person.
            Initialize_ActionView();
        }

        public override void Deinitialize()
        {
            base.Deinitialize();
        }
        #endregion Constructor
        #region Methods

        void RankList_Initialize()
        {
            List<Rank> _ranks = LoadRankList(_Mode);
            // If loading failed, RankList stays null, so the next add or edit tries again.
            if (_ranks != null)
                RankList = new ListCollectionView(_ranks);
        }

        public override void Initialize_ActionAdd()
        {
            // Ranks are loaded lazily, before the base add initialization runs.
            if (RankList == null)
                RankList_Initialize();

            base.Initialize_ActionAdd();
        }

        public override void Initialize_ActionEdit()
        {
            if (RankList == null)
                RankList_Initialize();

            base.Initialize_ActionEdit();
        }

        #endregion Methods
        #region ModifyVM Methods

        protected override UI_Person GetTModelForAdding()
        {
            return new PersonService().CreateNew(_Mode);
        }

        protected override UI_Person GetTModelForEditing()
        {
            // With no selection there is nothing to edit, and null goes back to the base.
            if (_SourceTPerson == null)
                return null;

            // Loads a fresh instance by Id instead of editing the object shown in the list.
            return new PersonService().GetById(_SourceTPerson.Id);
        }

        protected override UI_Person GetTModelForViewing()
        {
            return _SourceTPerson;
        }

        List<Rank> LoadRankList(PersonMode mode)
        {
            try
            {
                // Both responsible modes map to Responsible ranks; any other mode, for example
                // CompanyOfficers, maps to Officer.
                Rank.Type RankType = (mode == PersonMode.CompanyFleetResponsibles || mode == PersonMode.ShipFleetResponsibles)?
                    Rank.Type.Responsible : Rank.Type.Officer;

                return Rank.GetAll(RankType).ToList();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Error, ex, true);
            }

            return null;
        }

        protected override bool Add(UI_Person obj)
        {
            return new PersonService().Add(obj);
        }

        protected override bool Save(UI_Person obj, out bool changesHaveBeenMade)
        {
            // changesHaveBeenMade reports whether the service found anything to save.
            return new PersonService().Save(obj, out changesHaveBeenMade);
        }

        #endregion ModifyVM Methods
    }
}
