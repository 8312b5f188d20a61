/*
 * Gives the fuel-type screens create, load, list, deactivate and delete operations, so they never
 * have to handle an exception themselves. Each method calls the UI entity or the `MRV_FuelType`
 * data layer inside the same try/catch. A `UserMsgException` displays its own message, and any
 * other exception is shown as an application error. The method then returns null or false.
 * `DeleteOrSetUnactive` chains the export check, a user confirmation, and then either deactivation
 * or the base `Delete`.
 */
using BaseLib.AdditionalTypes;
using DBServices.MRV;
using ImportExport;
using MRVModule.Services;
using MRVModule.UI.Directories;
using System;
using System.Collections.Generic;
using System.Windows;
using UIMessager.Services.Message;
using static UIMessager.Services.Message.MsgError;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;

namespace MRVModule.ViewModels.Services
{
    public class FuelTypeService : TService<UI_FuelType>
    {
        /// <summary>
        /// New fuel types start with IsActive already true, so an unsaved entry counts as active
        /// without further setup.
        /// </summary>
        public UI_FuelType CreateNew()
        {
            UI_FuelType o = new UI_FuelType();
            o.IsActive = true;
            return o;
        }

        /// <summary>
        /// A null result means the load threw and the user has already seen the message, so callers
        /// only need to stop.
        /// </summary>
        public UI_FuelType GetById(int id)
        {
            try
            {
                return new UI_FuelType(id);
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
        /// The nullable result has three states: true or false is the real answer, and null means
        /// the check failed and was reported. `DeleteOrSetUnactive` treats null as "stop, change
        /// nothing".
        /// </summary>
        public bool? WasEverExported(UI_FuelType obj)
        {
            try
            {
                return obj.WasEverExported();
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
        /// The change info is loaded into obj itself. The bool only reports whether loading
        /// finished without an exception.
        /// </summary>
        public bool LoadChangeInfo(UI_FuelType obj)
        {
            try
            {
                obj.LoadChangeInfo();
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

        /// <summary>
        /// isOnlyActive picks the active-only or the complete list from the data layer. A null list
        /// from the data layer is passed on as null, the same value returned after a failure.
        /// </summary>
        public List<UI_FuelType> GetAll(bool isOnlyActive = true)
        {
            try
            {
                List<MRV_FuelType> fuelTypes = isOnlyActive ? MRV_FuelType.GetActiveFuelTypeList() : MRV_FuelType.GetAllFuelTypeList();
                if (fuelTypes == null) return null;

                return UIEntityListConvertor.Convert<MRV_FuelType, UI_FuelType>(fuelTypes);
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
        /// Depends on `Shared.Module.CurrentShip` being set. If it is null, the resulting exception
        /// is caught, shown as an application error, and null is returned.
        /// </summary>
        public List<UI_FuelType> GetAssignedToCurrentShip()
        {
            try
            {
                List<MRV_FuelType> fuelTypes = MRV_FuelType.GetAllAssignedToShipFuelTypeList(Shared.Module.CurrentShip.ID);
                if (fuelTypes == null) return null;

                return UIEntityListConvertor.Convert<MRV_FuelType, UI_FuelType>(fuelTypes);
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
        /// Checks whether fuel type was ever exported, then it asks whether user has the resppsibility to delete, after if it stiil exported
        /// then set it "un active" otherwise delet it
        /// </summary>
        /// <param name="fuelType"></param>
        /// <returns></returns>
        public bool DeleteOrSetUnactive(UI_FuelType fuelType)
        {
            // The export check must run first, because the branch below depends on it.
            var result = WasEverExported(fuelType);
            // Null means the check already failed and was shown, so nothing is deleted or
            // deactivated.
            if (!result.HasValue) return false;

            if (result.Value)
            {
                // Only an explicit No cancels. Any other answer goes on to deactivate the fuel
                // type, since an exported one is never deleted here.
                if (MsgConfirm.Show(ImportExport.Properties.Resources.mNotDelBecauseWasExported) == MessageBoxResult.No) return false;
                return setUnActive(fuelType);
            }
            else return base.Delete(fuelType);
        }

        /// <summary>
        /// Returns the entity's own SetUnActive result on success, or false after the error has
        /// been shown.
        /// </summary>
        private bool setUnActive(UI_FuelType obj)
        {
            try
            {
                return obj.SetUnActive();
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
    }
}
