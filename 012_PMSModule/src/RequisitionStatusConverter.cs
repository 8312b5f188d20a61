/*
 * Maps a requisition status to its localized resource text for one-way WPF bindings. Null gives an
 * empty string.
 */
using PMSModule.UI.Requisition;
using System;
using System.Globalization;
using System.Windows.Data;


namespace PMSModule
{
    [ValueConversion(typeof(Int32), typeof(string))]
    public class RequisitionStatusConverter : IValueConverter
    {
        public object Convert(Object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value == null) return "";

            // The value is unboxed straight to the enum with no type check, so input of another
            // type would throw here instead of being shown as text.
            switch ((UIRequisitionStatus)value)
            {
                case UIRequisitionStatus.Creating:
                    return Properties.Resources.reqStatus_Creating;

                case UIRequisitionStatus.Created:
                    return Properties.Resources.reqStatus_Created;

                case UIRequisitionStatus.SentByShip:
                    return Properties.Resources.reqStatus_Sent;

                case UIRequisitionStatus.PendingByCompany:
                    return Properties.Resources.reqStatus_Pending;

                // ClosedByShip and ClosedByCompany share a single closed label.
                case UIRequisitionStatus.ClosedByShip:
                case UIRequisitionStatus.ClosedByCompany:
                    return Properties.Resources.reqStatus_Closed;

            }
            // Any status outside the listed cases falls back to an empty string.
            return "";
        }

        public object ConvertBack(Object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
