/*
 * Shows a requisition item's status as its localized name; statuses without a name and non-status
 * values show as empty text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DBServices.PMS.Requisition;

namespace PMSModule.UI.Requisition
{
    /// <summary>
    /// The text of a requisition item's status in the company's status list; no status shows as
    /// empty text.
    /// </summary>
    [ValueConversion(typeof(OrderItemStatus), typeof(string))]
    public class RequisitionItemStatusForCompanyEditConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-OrderItemStatus value gives empty text.
            if (!(value is OrderItemStatus)) return "";
            switch ((OrderItemStatus)value)
            {
                case OrderItemStatus.Confirmed: return Properties.Resources.reqItemStatus_Confirmed;
                case OrderItemStatus.Rejected: return Properties.Resources.reqItemStatus_Rejected;
                case OrderItemStatus.Delivery: return Properties.Resources.reqItemStatus_Delivery;
                case OrderItemStatus.Closed: return Properties.Resources.reqItemStatus_Closed;
            }
            // Statuses not listed above, which are not in the company's list, show as empty text.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the bound status unchanged when the text changes.
            return Binding.DoNothing;
        }
    }
}
