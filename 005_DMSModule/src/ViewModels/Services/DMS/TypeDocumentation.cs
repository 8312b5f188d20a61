/*
 * Selects the mode of the document-list report: vessel documents are loaded for the current ship,
 * and company documents are loaded as of today.
 */
using BaseLib;
using UI;
using BaseLib.AdditionalTypes;
using DBServices;
using DBServices.DMS;
using DBServices.UsualEntity;
using DMSModule.Reports.SMS;
using DMSModule.UI.DMS;
using DMSModule.UI.SMS;
using System.Windows;
using System.Windows.Controls;
using UIMessager;
using ViewModelBaseSolutions.UIEntityHelper;
using BaseLib.Services;

namespace DMSModule.ViewModels.Services.DMS
{
    public enum TypeDocumentation { VesselDocuments, CompanyDocuments }


}
