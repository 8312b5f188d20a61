/*
 * Two converters turn a proposal awaiting company acceptance into text, chosen by the proposal's
 * concrete entity type. RequiredAcceptEntityTypeConverter returns a full proposition message for
 * each of six entity types. RequiredAcceptEntityTypeLabelConverter returns a shorter caption
 * ending in a colon. In this label, both spare types share one text and both file types share
 * another. Neither converter supports ConvertBack.
 */
using PMSModule.Properties;
using DBServices.PMS;
using System;
using System.Globalization;
using System.Windows.Data;
using Resources.Properties;

namespace PMSModule
{
    /// <summary>
    /// Конвертация типа Сущности у предложения на подтверждение  PMS_IRequiredAcceptByCompanyInFact в строку
    /// </summary>
    [ValueConversion(typeof(PMS_IRequiredAcceptByCompanyInFact), typeof(string))]
    public class RequiredAcceptEntityTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unsupported input gives an empty string rather than null, so a bound text shows
            // blank.
            if (value == null || !(value is PMS_IRequiredAcceptByCompanyInFact)) return "";
            // The "as" cast cannot yield null here, because the type was already checked above.
            // The checks that follow run in order, and the first matching type decides the
            // message.
            PMS_IRequiredAcceptByCompanyInFact target = value as PMS_IRequiredAcceptByCompanyInFact;
            // OBJECT
            if (target is PMS_Object) return PMSModule.Properties.Resources.txtPropositionAddObject;
            // JOB
            if (target is PMS_Job) return PMSModule.Properties.Resources.txtPropositionAddJob;
            // SPARE
            if (target is PMS_Object_Spare) return PMSModule.Properties.Resources.txtPropositionAddSpareForObj;
            // JOB_SPARE
            if (target is PMS_Job_Spare) return PMSModule.Properties.Resources.txtPropositionAddSpareForJob;
            // OBJECT_FILE
            if (target is PMS_Object_File) return PMSModule.Properties.Resources.txtPropositionAddFileForObj;
            // JOB_FILE
            if (target is PMS_Job_File) return PMSModule.Properties.Resources.txtPropositionAddFileForJob;
            // An implementer of the interface that is none of the six listed types also gives an
            // empty string.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Конвертация типа Сущности у предложения на подтверждение  PMS_IRequiredAcceptByCompanyInFact в строку
    /// </summary>
    [ValueConversion(typeof(PMS_IRequiredAcceptByCompanyInFact), typeof(string))]
    public class RequiredAcceptEntityTypeLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The same input rule applies as in the first converter: null or an unrelated type
            // gives an empty string.
            if (value == null || !(value is PMS_IRequiredAcceptByCompanyInFact)) return "";
            PMS_IRequiredAcceptByCompanyInFact target = value as PMS_IRequiredAcceptByCompanyInFact;
            // OBJECT
            if (target is PMS_Object) return string.Format("{0}:", PMSModule.Properties.Resources.txtObject);
            // JOB
            if (target is PMS_Job) return string.Format("{0}:", PMSModule.Properties.Resources.txtJob);
            // SPARE
            if (target is PMS_Object_Spare || target is PMS_Job_Spare) return string.Format("{0}:", PMSModule.Properties.Resources.txtSpare);
            // FILE
            if (target is PMS_Object_File || target is PMS_Job_File) return string.Format("{0}:", Resources.Properties.Resources.txtFile);
            // Every type not listed above gets an empty label. The file caption comes from the
            // shared Resources assembly, while the other captions come from the module's own
            // resources.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
