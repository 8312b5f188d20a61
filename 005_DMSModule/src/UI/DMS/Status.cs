/*
 * Lists three status values: None, Overdue and Notification.
 */
using DBServices;
using DBServices.DMS;
using UI;
using BaseLib.AdditionalTypes;
using ViewModelBaseSolutions.UIEntityHelper;
using System.Linq.Expressions;
using System.Windows.Controls;

namespace DMSModule.UI.DMS
{
    public enum Status { None, Overdue, Notification }
}
