using System;
using System.Collections.Generic;
using System.Text;

using ViewModelBaseSolutions.Services;
using DBServices.UsualEntity;
using ViewModelBaseSolutions.UIEntityHelper;
using PMSModule.UI.Directories;

namespace PMSModule.ViewModels.Services.Directories
{
    /// <summary>
    /// Person directory operations. Load and action errors are shown to the user here and turned
    /// into null or false instead of being thrown.
    /// </summary>
    class PersonService : TService<UI_Person>
    {
        #region Create

        /// <summary>
        /// Создание новой записи для режима работы отображения должностных лиц для формы
        /// </summary>
        /// <param name="mode">Режим работы отображения должностных лиц для формы</param>
        /// <returns>Новая запись</returns>
        public UI_Person CreateNew(PersonMode mode)
        {
            UI_Person new_person = new UI_Person();

            new_person.IsActive = true;
            // Only ship persons get a ship id; company officers and company fleet responsibles are
            // created with IdShip null.
            new_person.IdShip = (mode == PersonMode.ShipFleetResponsibles) ? Shared.Module.CurrentShipId : null;

            return new_person;
        }
        #endregion Create
        
        #region Select

        /// <summary>
        /// Получить список должностных лиц для введенного в данный момент режима работы списка должностных лиц на форме
        /// </summary>
        /// <returns>Список должностных лиц</returns>
        public List<UI_Person> GetAll(PersonMode mode)
        {
            try
            {
                List<Person> person_list = null;
                switch (mode)
                {
                    case PersonMode.CompanyOfficers:
                        person_list = Person.GetAllForCompany(Rank.Type.Officer);
                        break;

                    case PersonMode.CompanyFleetResponsibles:
                        person_list = Person.GetAllForCompany(Rank.Type.Responsible);
                        break;

                    case PersonMode.ShipFleetResponsibles:
                        person_list = Person.GetAllForShip(Shared.Module.CurrentShipId);
                        break;
                }
                // Null here means the mode matched no case; callers cannot tell that apart from a
                // load error.
                if (person_list == null)
                    return null;


                return UIEntityListConvertor.Convert<Person, UI_Person>(person_list);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Load, ex); }
            return null;
        }
        
        /// <summary>
        /// Получить список должностных лиц для введенного в данный момент режима работы списка должностных лиц на форме
        /// </summary>
        /// <returns>Список должностных лиц</returns>
        public List<global::UI.UI_Item<UI_Person>> GetAll_Items(PersonMode mode)
        {
            // Null from GetAll, meaning a load error or an unknown mode, becomes an empty list so
            // the UI always gets a collection.
            List<UI_Person> person_list = this.GetAll(mode);
            if (person_list == null)
                person_list = new List<UI_Person>();

            return new global::UI.UI_ItemCollection<UI_Person>(person_list, true);
        }


        /// <summary>
        /// Получить запись
        /// </summary>
        /// <param name="id">Id записи</param>
        /// <returns>Запись</returns>
        public UI_Person GetById(int id)
        {
            try
            {
                return new UI_Person(id);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Load, ex); }
            return null;
        }
        #endregion Select


        #region Update, Delete

        /// <summary>
        /// Загрузить информацию о внесении последних изменений
        /// </summary>
        /// <param name="obj">Должностное лицо</param>
        public bool LoadChangeInfo(UI_Person obj)
        {
            try
            {
                obj.LoadChangeInfo();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Load, ex); }
            return false;
        }


        /// <summary>
        /// удалить запись (или для режима работы списка должностных лиц ShipFleetResponsibles сделать его неактивным, если была выгрузка данных)
        /// </summary>
        /// <param name="person">Удаляемый объект</param>
        /// <param name="mode">Режим работы списка должностных лиц</param>
        /// <returns>Получилось ли удалить?</returns>
        public bool DeleteOrSetUnactive(UI_Person person, PersonMode mode)
        {
            //если режим работы списка должностных лиц FleetResponsibles, тогда нужно проверить, имеет ли должностное лицо Jobs, связанные с выбранным кораблем
            if (mode != PersonMode.CompanyOfficers)
            {
                // Checked through the service so an error is reported and cancels the
                // operation instead of being thrown.
                bool? _isHaveJobs = this.IsPersonHasJobs(person);
                if (_isHaveJobs == null)// ошибка при загрузке
                    return false;

                if (_isHaveJobs == true)
                {
                    UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mNotDelPersonBecauseHasJobs);
                    return false;
                }
            }


            // A person who does or plans jobs is kept as an inactive record after confirmation and
            // is not deleted.
            if (mode != PersonMode.CompanyOfficers) 
            {
                bool? _isDoOrPlanJobs = this.IsPersonDoOrPlanJobs(person);
                if (_isDoOrPlanJobs == null)// ошибка при загрузке
                    return false;

                if (_isDoOrPlanJobs == true)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelPerson) == System.Windows.MessageBoxResult.No)
                        return false;


                    return this.SetUnActive(person);
                }
            }


            //если режим работы списка = FleetResponsibles, то нужно проверить, выгружалось ли когда-либо должностное лицо
            if (mode == PersonMode.ShipFleetResponsibles)
            {
                bool? _isEverExported = this.WasEverExported(person);
                if (_isEverExported == null)// ошибка при загрузке
                    return false;

                if (_isEverExported == true)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelPerson) == System.Windows.MessageBoxResult.No)
                        return false;


                    return this.SetUnActive(person);
                }
            }


            // Only a person with none of the above is deleted for real, after confirmation.
            if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelPerson) == System.Windows.MessageBoxResult.No)
                return false;

            return this.Delete(person);
        }


        public bool SetUnActive(UI_Person obj)
        {
            try
            {
                return obj.SetUnActive();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Load, ex); }
            return false;
        }


        /// <summary>
        /// Each of the three checks is three-valued: null means loading failed and the error was
        /// already shown.
        /// </summary>
        public bool? IsPersonHasJobs(UI_Person obj)
        {
            try
            {
                return obj.HasJobs();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Load, ex); }
            return null;
        }

        public bool? IsPersonDoOrPlanJobs(UI_Person obj)
        {
            try
            {
                return obj.DoOrPlanJobs();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Load, ex); }
            return null;
        }

        public bool? WasEverExported(UI_Person obj)
        {
            try
            {
                return obj.WasEverExported();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Load, ex); }
            return null;
        }
        #endregion Update, Delete
    }
}
