using BaseLib;
using ViewModelBaseSolutions.BaseViewModels.Client;
using UI;
using BaseLib.AdditionalTypes;
using BaseLib.Helpers;
using DBServices;
using DBServices.DMS;
using DBServices.Helpers;
using DBServices.LoginDatabase;
using DBServices.UsualEntity;
using DMSModule.Reports.SMS;
using DMSModule.UI.DMS;
using DMSModule.UI.SMS;
using DMSModule.Logic.DMS;
using DMSModule.ViewModels.Forms;
using MVVMHelper.ViewModels;
using DMSModule.Windows;
using System.Windows;
using System.Windows.Controls;
using ViewModelBaseSolutions.BaseViewModels;
using ViewModelBaseSolutions.EntityServices;
using ViewModelBaseSolutions.UIEntityHelper.ServiceOperations;
using UIMessager;
using ViewModelBaseSolutions.UIEntityHelper;
using BaseLib.Services;

namespace DMSModule.ViewModels.Services.DMS
{
    /// <summary>
    /// Chooses between the vessel and company document sets; vessel mode also needs a current ship.
    /// </summary>
    public enum TypeDocumentation { VesselDocuments, CompanyDocuments }


}
