using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions.Services;

namespace EQUIPAGEModule.ViewModels.Services
{
    /// <summary>
    /// Service periods of the crew for the crew form. A load error is shown and gives null.
    /// </summary>
    public class PersonServiceTimeService : TService<UI_PersonServiceTime>
    {
        /// <summary>
        /// The periods of the person, the latest first.
        /// </summary>
        public List<UI_PersonServiceTime> GetAllForPerson(int idPerson)
        {
            try
            {
                return PersonServiceTime.GetAllForPerson(idPerson).Select(item => new UI_PersonServiceTime(item)).ToList();
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return null;
        }

        /// <summary>
        /// Whether the person has a period that covers the date; null after a load error.
        /// </summary>
        public bool? IsOnBoard(int idPerson, DateTime date)
        {
            try
            {
                return PersonServiceTime.GetActualPeriodForDateByPerson(idPerson, date.Date) != null;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); }
            return null;
        }

        /// <summary>
        /// Adds or saves the period. A period that overlaps another period of the same person is
        /// refused; one that overlaps a period of another person of the rank is kept only when
        /// the user confirms.
        /// </summary>
        public bool AddOrSave(UI_PersonServiceTime period, int idRank)
        {
            try
            {
                if (period.GetEntity().GetAnyPersonTermWitchIntersectWithThis() != null)
                {
                    MsgInformation.Show(Properties.Resources.mPersonServiceTimeIntersection);
                    return false;
                }
                if (period.GetEntity().GetTermWitchIntersectWithThisByPersonRank(idRank) != null
                    && MsgConfirm.Show(Properties.Resources.mConfirmPersonServiceTimeIntersectionByRank) != MessageBoxResult.Yes)
                    return false;
            }
            catch (UserMsgException ex) { ex.Show(); return false; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex); return false; }
            bool wasChanged;
            return period.Id > 0 ? Save(period, out wasChanged) : Add(period);
        }
    }
}
