/*
 * Wraps a stored DMS_Document for the UI. Most properties read and write straight through to the
 * wrapped entity and raise change notifications. The title-derived values (name, number, form
 * number, partition, notification) are read from a UI_DocumentTitle that is wrapped lazily. The
 * expiry and confirmation statuses are not derived on read: they hold whatever CalculateStatuses
 * last set from a check date and the title's notification days. Files are wrapped into UI file
 * items once, at construction, and Add and Save convert UI file lists back to entities before
 * handing them to the entity's complex operations. Two comparers order documents by the title's
 * full number or by the combined file count.
 */
using DBServices.DMS;
using System;
using System.Collections.Generic;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace DMSModule.UI.DMS
{
    public class UI_Document : UI_ChangingEntity<DMS_Document>
    {
        #region Свойства

        public string Note
        {
            set
            {
                _entity.Note = value;
                RaisePropertyChanged(() => Note);
            }
            get
            {
                return _entity.Note;
            }
        }

        public int? IdShip
        {
            set
            {
                _entity.IdShip = value;
                RaisePropertyChanged(() => IdShip);
            }
            get
            {
                return _entity.IdShip;
            }
        }

        public DateTime? DocumentDate
        {
            set
            {
                _entity.DocumentDate = value;
                RaisePropertyChanged(() => DocumentDate);
            }
            get
            {
                return _entity.DocumentDate;
            }
        }

        public DateTime? ExpUntilDate
        {
            set
            {
                _entity.ExpUntilDate = value;
                RaisePropertyChanged(() => ExpUntilDate);
                // ExpStatus is announced again here, but its value only changes when
                // CalculateStatuses runs or ExpStatus is set.
                RaisePropertyChanged(() => ExpStatus);
            }
            get
            {
                return _entity.ExpUntilDate;
            }
        }

        public DateTime? ConfirmUntilDate
        {
            set
            {
                _entity.ConfirmUntilDate = value;
                RaisePropertyChanged(() => ConfirmUntilDate);
                // As with ExpStatus, ConfirmStatus is only announced here; its value comes from
                // CalculateStatuses.
                RaisePropertyChanged(() => ConfirmStatus);
            }
            get
            {
                return _entity.ConfirmUntilDate;
            }
        }

        public bool IsActive
        {
            set
            {
                _entity.IsActive = value;
                RaisePropertyChanged(() => IsActive);
            }
            get
            {
                return _entity.IsActive;
            }
        }

        public int IdDocumentTitle
        {
            get
            {
                return _entity.IdDocumentTitle;
            }
            set
            {
                _entity.IdDocumentTitle = value;
                RaisePropertyChanged(() => IdDocumentTitle);
            }
        }

        /// <summary>
        /// Cache for the wrapper around _entity.DocumentTitle, built on the first read that finds a
        /// title on the entity.
        /// </summary>
        UI_DocumentTitle _DocumentTitle;
        public UI_DocumentTitle DocumentTitle
        {
            get
            {
                if (_DocumentTitle == null && _entity.DocumentTitle != null)
                    _DocumentTitle = new UI_DocumentTitle(_entity.DocumentTitle);

                return _DocumentTitle;
            }
            set
            {
                _DocumentTitle = value;
                // Assigning a title with the same Id as the current IdDocumentTitle stores the new
                // wrapper but skips both the Id write and the DocumentTitle notification.
                if (value != null && IdDocumentTitle == value.Id)
                    return;

                // A null title sets IdDocumentTitle to 0.
                IdDocumentTitle = value == null ? 0 : value.Id;
                RaisePropertyChanged(() => DocumentTitle);
            }
        }

        /// <summary>
        /// Holds the last value set, whether by CalculateStatuses or directly; nothing recalculates
        /// it on read.
        /// </summary>
        Status _ExpStatus;
        public Status ExpStatus
        {
            get
            {
                return _ExpStatus;
            }
            set
            {
                _ExpStatus = value;
                RaisePropertyChanged(() => ExpStatus);
            }
        }

        Status _ConfirmStatus;
        public Status ConfirmStatus
        {
            get
            {
                return _ConfirmStatus;
            }
            set
            {
                _ConfirmStatus = value;
                RaisePropertyChanged(() => ConfirmStatus);
            }
        }

        List<UI_FileItem<DMS_DocumentFileInfo>> _Files;
        public List<UI_FileItem<DMS_DocumentFileInfo>> Files
        {
            get
            {
                return _Files;
            }
            set
            {
                _Files = value;
                RaisePropertyChanged(() => Files);
            }
        }

        /// <summary>
        /// Set from outside; it is kept separately from the Files list.
        /// </summary>
        int _FilesCount;
        public int FilesCount
        {
            get
            {
                return _FilesCount;
            }
            set
            {
                _FilesCount = value;
                // HasFiles is derived from FilesCount, so it is announced whenever the count is
                // set.
                RaisePropertyChanged(() => HasFiles);
                RaisePropertyChanged(() => FilesCount);
            }
        }

        public bool HasFiles
        {
            get
            {
                return FilesCount > 0;
            }
        }

        /// <summary>
        /// These read through DocumentTitle, so they need the entity to carry a title or a title to
        /// have been assigned.
        /// </summary>
        public string Name { get { return DocumentTitle.Name; } }

        public string Number { get { return DocumentTitle.FullNumber; } }

        public string FormNumber { get { return DocumentTitle.FormNumber; } }

        public UI_Partition Partition { get { return DocumentTitle.Partition; } }

        public int? Notification { get { return DocumentTitle.Notification; } }

        #endregion

        public UI_Document() : base() { }

        public UI_Document(DMS_Document entity) : base(entity)
        {
            // Each entity file is wrapped once; Files stays null when the entity has no file list.
            if (_entity.Files != null && Files == null)
            {
                Files = new List<UI_FileItem<DMS_DocumentFileInfo>>();
                foreach (var f in _entity.Files)
                {
                    Files.Add(new UI_FileItem<DMS_DocumentFileInfo>(f));
                }
            }
               
        }

        public void Add(List<UI_FileItem<DMS_DocumentFileInfo>> files)
        {
            // The UI items are converted to entity file infos, and the entity's AddComplex takes
            // them.
            var entityFiles = UIEntityListConvertor.GetTEntityList<UI_FileItem<DMS_DocumentFileInfo>, DMS_DocumentFileInfo>(files);

            _entity.AddComplex(entityFiles);
        }

        public bool Save(List<UI_FileItem<DMS_DocumentFileInfo>> filesForAdding, List<UI_FileItem<DMS_DocumentFileInfo>> filesForDeleting)
        {
            // Both lists are converted the same way, and the result of SaveComplex is returned
            // unchanged as the success flag.
            var entityFilesForAdding = UIEntityListConvertor.GetTEntityList<UI_FileItem<DMS_DocumentFileInfo>, DMS_DocumentFileInfo>(filesForAdding);
            var entityFilesForDeleting = UIEntityListConvertor.GetTEntityList<UI_FileItem<DMS_DocumentFileInfo>, DMS_DocumentFileInfo>(filesForDeleting);
            return _entity.SaveComplex(entityFilesForAdding, entityFilesForDeleting);
        }

        public bool IsEmpty()
        {
            // IsActive, IdShip and the title are not considered. A document counts as empty when
            // all three dates are null and Note is null, empty or whitespace.
            return DocumentDate == null && ExpUntilDate == null && ConfirmUntilDate == null && string.IsNullOrWhiteSpace(Note);
        }

        public void CalculateStatuses(DateTime? dateCheck)
        {
            // Without a check date both statuses are None. Otherwise each deadline is judged
            // against the same check date and the title's notification days.
            ExpStatus = dateCheck == null ? Status.None : getStatus(ExpUntilDate, dateCheck.Value, Notification);
            ConfirmStatus = dateCheck == null ? Status.None : getStatus(ConfirmUntilDate, dateCheck.Value, Notification);
        }

        /// <summary>
        /// Status of one deadline: None when there is no deadline, Overdue when it lies before the
        /// check date, Notification when the check date plus the notification days reaches it, and
        /// otherwise None.
        /// </summary>
        private static Status getStatus(DateTime? dateTo, DateTime dateCheck, int? notification)
        {
            if (dateTo == null)
                return Status.None;

            var date = dateTo.Value;
            // A missing notification period counts as 0 days, so Notification then appears only
            // when the deadline equals the check date exactly, time of day included.
            notification = notification ?? 0;
            if (DateTime.Compare(date, dateCheck) < 0)
                return Status.Overdue;

            // Example: check on day 5 with 7 notification days. Day 5 + 7 = day 12 >= a deadline
            // on day 10, which gives Notification. A deadline on day 15 gives None, and one on day
            // 4 was already returned as Overdue.
            if (DateTime.Compare(dateCheck.AddDays(notification.Value), date) >= 0)
                return Status.Notification;

            return Status.None;
        }

        #region INotifyDataErrorInfo

        public override string this[string columnName]
        {
            get
            {
                // No column ever reports an error, so this wrapper adds no validation of its own.
                return null;
            }
        }

        public override bool Equals(object obj)
        {
            if(obj is UI_Document)
            {
                // Equality is by IdDocumentTitle only, so two documents with the same title
                // compare equal whatever their own Id.
                return IdDocumentTitle.Equals((obj as UI_Document).IdDocumentTitle);
            }

            return false;
        }
        #endregion
    }

    public class DocumentComparerByFullNumber : MVVMHelper.Extensions.ICustomComparer
    {
        public System.ComponentModel.ListSortDirection SortDirection { get; set; }

        public int Compare(object x, object y)
        {
            // An argument that is not a UI_Document becomes null and is passed on as a null title.
            var _x = x as UI_Document;
            var _y = y as UI_Document;

            // Ordering is delegated to the title comparer with the same direction, so the reversal
            // for descending happens there.
            var comparer = new DocumentTitleComparerByFullNumber()
            {
                SortDirection = this.SortDirection
            };

            return comparer.Compare(_x?.DocumentTitle, _y?.DocumentTitle);
        }
    }

    public class DocumentComparerByFilesCount : MVVMHelper.Extensions.ICustomComparer
    {
        public System.ComponentModel.ListSortDirection SortDirection { get; set; }

        public int Compare(object x, object y)
        {
            var _x = x as UI_Document;
            var _y = y as UI_Document;

            // Counts the files of the document and of its title together, with a missing document
            // or title adding 0. Example: 2 document files and 3 title files give 5.
            var xCount = (_x?.FilesCount ?? 0) + (_x?.DocumentTitle == null ? 0 : _x.DocumentTitle.FilesCount);
            var yCount = (_y?.FilesCount ?? 0) + (_y?.DocumentTitle == null ? 0 : _y.DocumentTitle.FilesCount);

            var result = xCount.CompareTo(yCount);
            // Descending flips the sign of the ascending result.
            return SortDirection == System.ComponentModel.ListSortDirection.Ascending ? result : result * (-1);
        }
    }
}
