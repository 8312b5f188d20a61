using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using UI;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions.Services;

namespace EQUIPAGEModule.ViewModels.Services
{
    /// <summary>
    /// Persons of the office and of the current ship's crew, for the persons forms and for the
    /// choice of who did a job. A load error is shown and gives null or a list of special items.
    /// </summary>
    public class PersonService : TService<UI_Person>
    {
        /// <summary>
        /// The office's persons, or the current ship's crew, active and inactive, by name.
        /// </summary>
        public List<UI_Person> GetAll(PersonMode mode)
        {
            try
            {
                List<Person> persons = mode == PersonMode.Office
                    ? Person.GetAllForCompany(Rank.Type.Officer)
                    : Person.GetAllForShip(Shared.Module.CurrentShipId);
                return persons.Select(item => new UI_Person(item)).ToList();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return null;
        }

        /// <summary>
        /// The active persons of the office.
        /// </summary>
        public List<UI_Person> GetAllCompanyOfficePersonal()
        {
            var persons = GetAll(PersonMode.Office);
            return persons == null ? new List<UI_Person>() : persons.Where(item => item.IsActive).ToList();
        }

        /// <summary>
        /// The active crew members of the ship who serve on the date: by a service period that
        /// covers it, or, having no service periods at all, always.
        /// </summary>
        public static List<Person> GetServing(Ship ship, IEnumerable<Person> crew, DateTime date)
        {
            return crew.Select(item => item.IdRank).Distinct()
                .SelectMany(idRank => Person.GetActualResponsibleOfJobByRankForShip(ship, date.Date, idRank))
                .ToList();
        }

        /// <summary>
        /// "Not selected" first, then the active crew members of the current ship who serve on the
        /// date (today when none is given).
        /// </summary>
        public List<UI_Item<Person>> GetResponsible_UIItems_WithNonSelectItem(DateTime? date)
        {
            List<Person> persons = new List<Person>();
            try
            {
                var crew = Person.GetAllForShip(Shared.Module.CurrentShipId);
                persons = GetServing(Shared.Module.CurrentShip, crew, date ?? DateTime.Today).OrderBy(item => item.Name).ToList();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return new UI_ItemCollection<Person>(persons, false, true);
        }

        /// <summary>
        /// The same items with the persons of the rank first (after "not selected"), the others
        /// after them. The one person of the rank is the responsible and the current item; with
        /// none or several, nobody is, and "not selected" is current.
        /// </summary>
        public static ListCollectionView GetRankSortedResponsible_UIItems_WithNonSelectItem(List<UI_Item<Person>> items, int idRank, out Person responsible)
        {
            var sorted = items.Where(item => item.ItemObject == null)
                .Concat(items.Where(item => item.ItemObject != null && item.ItemObject.IdRank == idRank))
                .Concat(items.Where(item => item.ItemObject != null && item.ItemObject.IdRank != idRank))
                .ToList();
            var ofRank = sorted.Where(item => item.ItemObject != null && item.ItemObject.IdRank == idRank).ToList();
            responsible = ofRank.Count == 1 ? ofRank[0].ItemObject : null;

            var view = new ListCollectionView(sorted);
            view.MoveCurrentTo(ofRank.Count == 1 ? ofRank[0] : sorted.FirstOrDefault());
            return view;
        }
    }
}
