/*
 * Loads voyage periods from the database layer and converts them into UI entities, either by date
 * range and optional ship or by voyage. Neither method throws on failure: a UserMsgException shows
 * its own message, and any other exception is shown through UserMsg. In both cases the method
 * returns null, so callers must handle a null list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DBServices.MRV;
using MRVModule.ViewModels.Services;
using ViewModelBaseSolutions.Services;
using MRVModule.UI.VoyageManagement;
using ViewModelBaseSolutions.UIEntityHelper;
using MRVModule.Services;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using UIMessager.Services.Message;

namespace MRVModule.ViewModels.Services
{
    class PeriodService : TService<UI_VoyagePeriod>
    {
        /// <summary>
        /// Возвращает список периодов для Шаблона с учётом доступных кораблей и настроек при загрузке.
        /// Выборка зависит от цели использования         
        /// </summary>
        /// <param name="dateFrom">Дата с</param>
        /// <param name="dateTo">Дата до</param>
        /// <param name="idShip">Id выбранного корабля</param>
        /// <returns></returns>
        public List<UI_VoyagePeriod> GetMRVPeriods(DateTime dateFrom, DateTime dateTo, int? idShip)
        {
            try
            {
                // A null idShip is passed through unchanged to MRV_VoyagePeriod.GetMRVPeriods.
                List<MRV_VoyagePeriod> DBList = MRV_VoyagePeriod.GetMRVPeriods(dateFrom, dateTo, idShip);
                return UIEntityListConvertor.Convert<MRV_VoyagePeriod, UI_VoyagePeriod>(DBList);
            }
            catch (UserMsgException ex)
            {
                // This clause must come before the general Exception clause, which would otherwise
                // catch the exception first.
                ex.Show();
                // Null, not an empty list, signals failure to the caller.
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Error, ex, true);
                return null;
            }
        }

        /// <summary>
        /// Возвращает список периодов для VoyageID
        /// </summary>
        /// <param name="idVoyage"></param>
        /// <returns></returns>
        public List<UI_VoyagePeriod> GetMRVPeriodsForVoyage(int idVoyage)
        {
            try
            {
                // Same conversion and error handling as GetMRVPeriods, keyed by voyage Id.
                List<MRV_VoyagePeriod> DBList = MRV_VoyagePeriod.GetMRVPeriodsForVoyage(idVoyage);
                return UIEntityListConvertor.Convert<MRV_VoyagePeriod, UI_VoyagePeriod>(DBList);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Error, ex, true);
                return null;
            }
        }
    }
}
