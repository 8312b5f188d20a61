/*
 * Connects the voyage screens to the `MRV_Voyage` data layer and to the `UI_Voyage` entity's own
 * persistence methods. The static methods read voyages: by ship and period, a single voyage with
 * its periods, the highest voyage number, and same-number checks. Those use
 * `Shared.Module.CurrentShip` where no ship is passed in. The instance methods add, save, flag,
 * delete or load change info. Every method catches exceptions, shows them, and returns null, false
 * or 0. Write failures are reported with a database insert, update or validate error type instead
 * of the generic application error.
 */
using BaseLib.AdditionalTypes;
using DBServices.MRV;
using MRVModule.Services;
using MRVModule.UI.VoyageManagement;
using System;
using System.Collections.Generic;
using System.Text;
using static UIMessager.Services.Message.MsgError;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;

namespace MRVModule.ViewModels.Services
{
    public class VoyageService : TService<UI_Voyage>
    {
        /// <summary>
        /// Both DateFrom and DateTo must be set. If either is null, `.Value` throws
        /// `InvalidOperationException`, which is caught, shown as an application error, and turned
        /// into a null result.
        /// </summary>
        public static List<UI_Voyage> GetAllByPeriod(DBServices.UsualEntity.Ship ship, BaseLib.AdditionalTypes.Period periodToLoad)
        {
            try
            {
                List<DBServices.MRV.MRV_Voyage> voyagesGet = MRV_Voyage.GetAllForShipByPeriod(ship.ID, periodToLoad.DateFrom.Value, periodToLoad.DateTo.Value);
                return UIEntityListConvertor.Convert<MRV_Voyage, UI_Voyage>(voyagesGet);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return null;            
        }

        public static UI_Voyage GetByIdWithPeriodsForEdit(int id)
        {
            try
            {
                // Loads the voyage together with its periods, passing true to the data layer, and
                // wraps it in a UI voyage ready for the edit screen.
                MRV_Voyage voyageGet = MRV_Voyage.GetByIdWithPeriods(id, true);
                return new UI_Voyage(voyageGet);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return null;
        }

        /// <summary>
        /// Returns 0 both when the current ship has no voyages (a null maximum) and when the query
        /// fails. For example, a stored maximum of 7 returns 7, while no voyages returns 0.
        /// </summary>
        public static int GetMaxNumber()
        {
            try
            {
                var number = MRV_Voyage.GetMaxNumber(Shared.Module.CurrentShip.ID);
                return number.HasValue ? number.Value : 0;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return 0;
        }

        /// <summary>
        /// The voyage's own Id and the current ship's ID go to the data layer along with the
        /// number. After a failed check the result is false.
        /// </summary>
        public static bool IsExistVoyageWithSameNumber(UI_Voyage voyage)
        {
            try
            {
                return MRV_Voyage.IsExistVoyageWithSameNumber(voyage.Number, voyage.Id, Shared.Module.CurrentShip.ID);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return false;
        }

        /// <summary>
        /// Each period is paired with its fuel-type list through a `KeyValuePair`, and the lists
        /// are handed to `voyage.Add` unchanged. The result is true only if Add returned without an
        /// exception.
        /// </summary>
        public bool AddWithPeriods(UI_Voyage voyage, List<UI_VoyagePeriod> periods, List<KeyValuePair<UI_VoyagePeriod, List<UI_FuelTypeVoyagePeriod>>> periodFuelTypes)
        {
            try
            {
                voyage.Add(periods, periodFuelTypes);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.DBInsertError, ex);
            }

            return false;
        }

        /// <summary>
        /// Saves UI_VoyagePeriod and UI_FuelTypeVoyagePeriod
        /// This doesn't update and save UI_Voyage properties (not ActivationKey and Number)
        /// This add or remove periods which passed by the parameters
        /// This update Vy_date parameter
        /// </summary>        
        /// <param name="voyage">Voyage which owns periods.</param>
        /// <param name="periodsForAdding">New periods.</param>
        /// <param name="periodsForDeleting">Periods for deleting.</param>
        /// <param name="periodFuelTypesForAdding">New period fuel types.</param>
        /// <param name="periodFuelTypesForDeleting">Periofd fuel types for deleting.</param>
        /// <param name="wasChanged">Show whether object was changed.</param>
        /// <returns></returns>
        public bool Save(UI_Voyage voyage, List<UI_VoyagePeriod> periodsForAdding, List<UI_VoyagePeriod> periodsForDeleting, List<KeyValuePair<UI_VoyagePeriod, List<UI_FuelTypeVoyagePeriod>>> periodFuelTypesForAdding, List<UI_FuelTypeVoyagePeriod> periodFuelTypesForDeleting, out bool wasChanged)
        {
            // An out parameter must be assigned on every path, including the catch paths. So
            // wasChanged is set to false first and stays false whenever the save fails.
            wasChanged = false;
            try
            {
                // True means the save call completed, even if nothing differed. wasChanged carries
                // the voyage's own report of whether anything was actually changed.
                wasChanged = voyage.Save(periodsForAdding, periodsForDeleting, periodFuelTypesForAdding, periodFuelTypesForDeleting);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.DBUpdateError, ex);
            }

            return false;
        }

        public bool LoadChangeInfo(UI_Voyage voyage)
        {
            try
            {
                voyage.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return false;
        }

        public bool SetWatchedValue(UI_Voyage voyage, bool value)
        {
            try
            {
                // The data layer works on the underlying entity, so the UI voyage is unwrapped
                // with `GetEntity` before the flag is written.
                MRV_Voyage.SetWatchedValue(voyage.GetEntity(), value);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.DBUpdateError, ex);
            }

            return false;
        }

        public bool DeleteAndCreateRemoveCommandForCompany(UI_Voyage voyage)
        {
            try
            {
                voyage.DeleteAndCreateRemoveCommandForCompany();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                // A general failure here is reported as a validation error rather than an update
                // error.
                new UserMsg().Show(TypeMsgError.DBValidateError, ex);
            }

            return false;
        }
    }
}
