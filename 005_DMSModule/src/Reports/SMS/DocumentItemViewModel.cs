/*
 * Wraps one SMS document together with the list of its change records for display in the change
 * report; the loader sets both the list and the empty flag.
 */
using DMSModule.UI.SMS;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;

namespace DMSModule.Reports.SMS
{
    internal class DocumentItemViewModel : NotificationObject
    {
        UI_SmsDocument _Document;
        public UI_SmsDocument Document
        {
            get { return _Document; }
            private set { _Document = value; RaisePropertyChanged(() => Document); }
        }
        List<UI_SmsChangeDocument> _ChangeItems;
        public List<UI_SmsChangeDocument> ChangeItems
        {
            get { return _ChangeItems; }
            set { _ChangeItems = value; RaisePropertyChanged(() => ChangeItems); }
        }
        /// <summary>
        /// A plain flag with no notification; ReportChangeDocument_Data sets it from the count of
        /// ChangeItems.
        /// </summary>
        public Boolean IsEmptyChangeItems { get; set; }

        public DocumentItemViewModel()
        {

        }
        /// <summary>
        /// Starts with an empty change list, so ChangeItems is non-null until a caller replaces it.
        /// </summary>
        public DocumentItemViewModel(UI_SmsDocument doc)
        {
            Document = doc;
            ChangeItems = new List<UI_SmsChangeDocument>();

        }
    }
}
