/*
 * Bindable row for one vessel in the export selection list. It carries the ship, its last export
 * date and a check state, and it calls the owner's callback whenever the check state is set.
 */
using System;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.ViewModel;

namespace ImportExport.UI
{
    public class UI_VesselForExport:NotificationObject
    {
        private Action OnCheckedChanged;

        private bool _IsChecked;
        public bool IsChecked
        {
            get { return _IsChecked; }
            // Every assignment raises the notification and calls the callback, even when the value
            // does not change.
            set
            {
                _IsChecked = value;
                RaisePropertyChanged(() => IsChecked);
                if (OnCheckedChanged != null)
                    OnCheckedChanged();
            }
        }

        private Ship _Vessel;
        public Ship Vessel
        {
            get { return _Vessel; }
            private set
            {
                _Vessel = value;
                RaisePropertyChanged(() => Vessel);
            }
        }

        private DateTime? _LastPackageExportDate;
        public DateTime? LastPackageExportDate
        {
            get { return _LastPackageExportDate; }
            private set
            {
                _LastPackageExportDate = value;
                RaisePropertyChanged(() => LastPackageExportDate);
            }
        }


        public UI_VesselForExport(Ship ship, DateTime? lastPackageExportDate, System.Action onCheckedChanged)
        {
            // The callback is stored before IsChecked is set to true, so the owner's callback runs
            // once while the row is being built.
            OnCheckedChanged = onCheckedChanged;
            Vessel = ship;
            IsChecked = true;
            LastPackageExportDate = lastPackageExportDate;
        }

    }
}
