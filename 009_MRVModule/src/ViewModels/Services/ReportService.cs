/*
 * Loads emission-source report rows for the UI, either as a list for a ship or as a single row by
 * id. Both methods pass their arguments straight to the `MRV_Report_EmissionSource` data layer and
 * wrap the result in the UI type. When an error occurs, both show it to the user and return null.
 * The class has no access modifier, so it is visible only inside its own assembly.
 */
using BaseLib.AdditionalTypes;
using MRVModule.Services;
using MRVModule.UI.Directories;
using System;
using System.Collections.Generic;
using System.Text;
using static UIMessager.Services.Message.MsgError;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;

namespace MRVModule.ViewModels.Services
{
    class ReportService : TService<UI_Report_EmissionSource>
    {
        /// <summary>
        /// IdShip and isShip go to the data layer unchanged, and the returned entities are
        /// converted one-for-one into UI objects.
        /// </summary>
        public List<UI_Report_EmissionSource> GetForShip(int? IdShip, bool isShip)
        {
            try
            {
                var report = DBServices.MRV.MRV_Report_EmissionSource.GetForShip(IdShip, isShip);
                return UIEntityListConvertor.Convert<DBServices.MRV.MRV_Report_EmissionSource, UI_Report_EmissionSource>(report);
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

        public UI_Report_EmissionSource GetById(int id)
        {
            try
            {
                // The data entity is loaded by id first and then wrapped, so an id that fails to
                // load surfaces as an exception caught below.
                return new UI.Directories.UI_Report_EmissionSource(new DBServices.MRV.MRV_Report_EmissionSource(id));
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
    }
}
