/*
 * Wraps a job order item entity for the view model layer: most properties read and write through
 * to the wrapped entity and raise change notification, while the row index, the UI file list and a
 * file-count override live only in the wrapper. SetEntity makes sure an inner-info record exists
 * before the base stores the entity, so the comment setters have somewhere to write.
 * CopyFieldForEditing and CopyFieldForClosing merge values from another item through the notifying
 * setters and report whether anything changed, and CompareInitialDataForEditing checks equality
 * over a similar set of fields. Files are loaded through the entity and wrapped as UI file items,
 * and CountFilesForItem can replace the entity's stored file count with a count taken from a
 * checked-item collection.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DBServices.PMS.Requisition;
using UI;
using System.Windows;
using System.Windows.Controls;
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.UIEntityHelper;
using DBServices;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using DBServices.PMS;
using UIMessager;

namespace PMSModule.UI.Requisition
{
    public class UI_JobOrderItem : UI_ChangingEntity<PMS_JobOrderItem>
    {
        /// <summary>
        /// Held only in the wrapper, not in the entity; Equals uses it to tell apart unsaved items
        /// whose Id is still 0.
        /// </summary>
        private int _IndexNum;
        public int IndexNum
        {
            get { return _IndexNum; }
            set { _IndexNum = value; RaisePropertyChanged(() => IndexNum); }
        }

        public OrderItemStatus? Status
        { get { return _entity.Status; } set { _entity.Status = value; RaisePropertyChanged(() => Status); } }

        public string Note
        { get { return _entity.Note; } set { _entity.Note = value; RaisePropertyChanged(() => Note); } }

        public string Port
        { get { return _entity.Port; } set { _entity.Port = value; RaisePropertyChanged(() => Port); } }

        public decimal Number
        { get { return _entity.Number; } set { _entity.Number = value; RaisePropertyChanged(() => Number); } }

        public decimal? NumberConfirm
        { get { return _entity.NumberConfirm; } set { _entity.NumberConfirm = value; RaisePropertyChanged(() => NumberConfirm);} }

        public decimal? NumberClosed
        { get { return _entity.NumberClosed; } set { _entity.NumberClosed = value; RaisePropertyChanged(() => NumberClosed); } }

        public DateTime? DateClosed
        { get { return _entity.DateClosed; } set { _entity.DateClosed = value; RaisePropertyChanged(() => DateClosed); } }

        /// <summary>
        /// The getter yields null when InnerInfo is missing, and the setter then drops the value
        /// without raising notification; SetEntity normally prevents this by creating InnerInfo.
        /// </summary>
        public string SuperintendentComment
        { get { return _entity.InnerInfo?.SuperintendentComment; }
            set { if (_entity.InnerInfo == null) return;
                _entity.InnerInfo.SuperintendentComment = value; RaisePropertyChanged(() => SuperintendentComment); } }

        public string PerformerCompanyComment
        {
            get { return _entity.InnerInfo?.PerformerCompanyComment; }
            set { if (_entity.InnerInfo == null) return;
                _entity.InnerInfo.PerformerCompanyComment = value; RaisePropertyChanged(() => PerformerCompanyComment); }
        }

        public string CommentForShip
        {
            get { return _entity.CommentForShip; }
            set
            {
                _entity.CommentForShip = value; RaisePropertyChanged(() => CommentForShip);
            }
        }

        public int? IdRequisition
        {
            get { return _entity.IdRequisition; }
            set
            { _entity.IdRequisition = value; RaisePropertyChanged(() => IdRequisition); }
        }

        /// <summary>
        /// Read-only here; SetJob changes the job and keeps IdJob in step with it.
        /// </summary>
        public PMS_Job Job
        {
            get { return _entity.Job; }
        }

        public DateTime? PerformToDate
        { get { return _entity.PerformToDate; } set { _entity.PerformToDate = value; RaisePropertyChanged(() => PerformToDate); } }

        public PMS_JobPlan JobPlan
        {
            get { return _entity.JobPlan; }
            set { _entity.JobPlan = value; RaisePropertyChanged(() => JobPlan); }
        }

        /// <summary>
        /// Uses the entity's own Id when a creator user is recorded, otherwise IDOuter, which must
        /// then have a value or reading .Value throws InvalidOperationException.
        /// </summary>
        public int SortId
        {
             get
             { return _entity.ChangeInfo.IdUserCreator != null ? _entity.Id : _entity.IDOuter.Value; }
        }

        private List<UI_FileItem<PMS_JobOrderItemFileInfo>> _Files;
        public List<UI_FileItem<PMS_JobOrderItemFileInfo>> Files
        {
            get { return _Files; }
            set { _Files = value; RaisePropertyChanged(() => Files); }
        }

        /// <summary>
        /// Null means no override, so FilesCount falls back to the entity's count; for example,
        /// with the entity reporting 3 and no override, FilesCount is 3, and after
        /// CountFilesForItem sets 1 it is 1.
        /// </summary>
        private int? _FilesCount;
        public int FilesCount
        {
            get
            {
                return _FilesCount.HasValue ? _FilesCount.Value : _entity.FilesCount;
            }
            set
            {
                _FilesCount = value;
                // HasFiles is derived from FilesCount, so its binding is refreshed here as well.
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

        public UI_CheckedItemCollection<UI_FileItem<PMS_JobOrderItemFileInfo>> FileCheckedItemCollection { get; set; }

        public UI_JobOrderItem() : base() { }
        public UI_JobOrderItem(PMS_JobOrderItem entity) : base(entity) { }

        /// <summary>
        /// Modifies the passed entity by attaching an empty inner-info object when it has none,
        /// before the base stores it.
        /// </summary>
        public override void SetEntity(PMS_JobOrderItem entity)
        {
            if (entity.InnerInfo == null)
                entity.InnerInfo = new PMS_JobOrderItem_InnerInfo();
            base.SetEntity(entity);
        }

        /// <summary>
        /// The job must not be null because its Id is read; no property-changed notification is
        /// raised for Job.
        /// </summary>
        public void SetJob(PMS_Job job)
        {
            _entity.Job = job;
            _entity.IdJob = job.Id;
        }

        /// <summary>
        /// Lets callers refresh NumberConfirm bindings without assigning a value.
        /// </summary>
        public void RaiseNumberConfirmPropertyChanged()
        { RaisePropertyChanged(() => NumberConfirm); }

        public override bool WasPropertiesValuesChanged
        {
            get
            {
                // A saved inner record (Id > 0) reports through its own change tracking; a new one
                // counts as changed only if SuperintendentComment is non-blank, so a new record
                // holding only a performer company comment does not mark the item as changed.
                bool OrderItemInnerWasChanged = _entity.InnerInfo != null
                     && (_entity.InnerInfo.Id > 0 ? _entity.InnerInfo.WasPropertiesValuesChanged : !string.IsNullOrWhiteSpace(_entity.InnerInfo.SuperintendentComment));

                return base.WasPropertiesValuesChanged || OrderItemInnerWasChanged;
            }
        }

        /// <summary>
        /// Each differing field is copied through its property setter so notifications fire.
        /// string.Compare treats two nulls as equal but null as different from an empty string, so
        /// null versus "" is copied and counts as a change.
        /// </summary>
        public bool CopyFieldForEditing(UI_JobOrderItem itemSource)
        {
            bool wasChanged = false;

            if (string.Compare(Note, itemSource.Note) != 0)
            {
                Note = itemSource.Note;
                wasChanged = true;
            }
            if (string.Compare(CommentForShip, itemSource.CommentForShip) != 0)
            {
                CommentForShip = itemSource.CommentForShip;
                wasChanged = true;
            }
            if (string.Compare(SuperintendentComment, itemSource.SuperintendentComment) != 0)
            {
                SuperintendentComment = itemSource.SuperintendentComment;
                wasChanged = true;
            }

            if (string.Compare(PerformerCompanyComment, itemSource.PerformerCompanyComment) != 0)
            {
                PerformerCompanyComment = itemSource.PerformerCompanyComment;
                wasChanged = true;
            }

            if (string.Compare(Port, itemSource.Port) != 0)
            {
                Port = itemSource.Port;
                wasChanged = true;
            }

            if (decimal.Compare(Number, itemSource.Number) != 0)
            {
                Number = itemSource.Number;
                wasChanged = true;
            }

            if ((NumberConfirm == null && itemSource.NumberConfirm != null)
             || (NumberConfirm != null && itemSource.NumberConfirm == null)
             || (NumberConfirm != null && itemSource.NumberConfirm != null && decimal.Compare(NumberConfirm.Value, itemSource.NumberConfirm.Value) != 0))
            {
                NumberConfirm = itemSource.NumberConfirm;
                wasChanged = true;
            }

            if (Status != itemSource.Status)
            {
                Status = itemSource.Status;
                wasChanged = true;
            }

            // The job is compared by IdJob, and SetJob then takes the source's Job object.
            if (_entity.IdJob != itemSource._entity.IdJob)
            {
                SetJob(itemSource.Job);
                wasChanged = true;
            }

            // When this item has no date, the source value is copied and a change is reported even
            // if the source date is also null.
            if (PerformToDate == null)
            {
                PerformToDate = itemSource.PerformToDate;
                wasChanged = true;
            }
            else
            {
                if (itemSource.PerformToDate == null || DateTime.Compare(PerformToDate.Value, itemSource.PerformToDate.Value) != 0)
                {
                    PerformToDate = itemSource.PerformToDate;
                    wasChanged = true;
                }
            }

            return wasChanged;
        }

        /// <summary>
        /// Runs the editing merge first, then copies the two closing fields on top of it.
        /// </summary>
        public bool CopyFieldForClosing(UI_JobOrderItem itemSource)
        {
            bool wasChanged = CopyFieldForEditing(itemSource);

            if (NumberClosed != itemSource.NumberClosed)
            {
                NumberClosed = itemSource.NumberClosed;
                wasChanged = true;
            }
            // A null NumberClosed is then set to 0 without touching wasChanged; for example, when
            // both sides are null, NumberClosed becomes 0 and the result depends only on the other
            // fields.
            if (NumberClosed == null)
            { NumberClosed = 0; }

            if ((DateClosed == null && itemSource.DateClosed != null)
             || (DateClosed != null && itemSource.DateClosed == null)
             || (DateClosed != null && itemSource.DateClosed != null && DateTime.Compare(DateClosed.Value, itemSource.DateClosed.Value) != 0))
            {
                DateClosed = itemSource.DateClosed;
                wasChanged = true;
            }
            return wasChanged;
        }

        /// <summary>
        /// Returns false at the first differing field. Unlike the copy methods, two blank strings
        /// (null, empty or whitespace) count as equal here, so Note null against "  " matches. The
        /// closing fields are compared, but Port and the job are not.
        /// </summary>
        public bool CompareInitialDataForEditing(UI_JobOrderItem itemSource)
        {
            if (decimal.Compare(Number, itemSource.Number) != 0)
                return false;

            if ((string.IsNullOrWhiteSpace(Note) != true || string.IsNullOrWhiteSpace(itemSource.Note) != true) && string.Compare(Note, itemSource.Note) != 0)
                return false;

            if ((NumberConfirm == null && itemSource.NumberConfirm != null)
             || (NumberConfirm != null && itemSource.NumberConfirm == null)
             || (NumberConfirm != null && itemSource.NumberConfirm != null && decimal.Compare(NumberConfirm.Value, itemSource.NumberConfirm.Value) != 0))
                return false;

            if ((string.IsNullOrWhiteSpace(CommentForShip) != true || string.IsNullOrWhiteSpace(itemSource.CommentForShip) != true) && string.Compare(CommentForShip, itemSource.CommentForShip) != 0)
                return false;

            if ((string.IsNullOrWhiteSpace(SuperintendentComment) != true || string.IsNullOrWhiteSpace(itemSource.SuperintendentComment) != true) && string.Compare(SuperintendentComment, itemSource.SuperintendentComment) != 0)
                return false;

            if ((string.IsNullOrWhiteSpace(PerformerCompanyComment) != true || string.IsNullOrWhiteSpace(itemSource.PerformerCompanyComment) != true) && string.Compare(PerformerCompanyComment, itemSource.PerformerCompanyComment) != 0)
                return false;

            if (Status != itemSource.Status)
                return false;

            if ((PerformToDate == null && itemSource.PerformToDate != null)
             || (PerformToDate != null && itemSource.PerformToDate == null)
             || (PerformToDate != null && itemSource.PerformToDate != null && DateTime.Compare(PerformToDate.Value, itemSource.PerformToDate.Value) != 0))
                return false;

            if ((NumberClosed == null && itemSource.NumberClosed != null)
             || (NumberClosed != null && itemSource.NumberClosed == null)
             || (NumberClosed != null && itemSource.NumberClosed != null && decimal.Compare(NumberClosed.Value, itemSource.NumberClosed.Value) != 0))
                return false;

            if ((DateClosed == null && itemSource.DateClosed != null)
             || (DateClosed != null && itemSource.DateClosed == null)
             || (DateClosed != null && itemSource.DateClosed != null && DateTime.Compare(DateClosed.Value, itemSource.DateClosed.Value) != 0))
                return false;

            return true;
        }

        public void LoadChangeInfo()
        {
            _entity.LoadChangeInfo(true, true);
        }

        /// <summary>
        /// The useForEdit flag is passed to the entity load. On success each entity file is wrapped
        /// and Files is replaced as a whole; on failure Files is left as it was.
        /// </summary>
        public bool LoadFiles(bool useForEdit)
        {
            List<UI_FileItem<PMS_JobOrderItemFileInfo>> result = new List<UI_FileItem<PMS_JobOrderItemFileInfo>>();
            if (_entity.LoadFiles(useForEdit, false))
            {
                foreach (var f in _entity.Files)
                    result.Add(new UI_FileItem<PMS_JobOrderItemFileInfo>(f));
                this.Files = result;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Counts only items in the None or CheckForAdding state and stores the result as the
        /// override; it does nothing when no collection is attached.
        /// </summary>
        public void CountFilesForItem()
        {
            if(FileCheckedItemCollection != null)
               FilesCount = FileCheckedItemCollection.CountItemsByStates(new[] { UI_CheckedState.None, UI_CheckedState.CheckForAdding });
        }

        /// <summary>
        /// Only PerformToDate is validated, and only while Status is not Closed, which includes a
        /// null status; every other column returns null.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch(columnName)
                {
                    case nameof(PerformToDate):
                        if (Status != OrderItemStatus.Closed)
                            return MVVMHelper.Validators.ValidatorVM.CheckOnNull(PerformToDate);
                        break;
                }
                return null;
            }
        }

        /// <summary>
        /// Two unsaved items (both Id 0) are equal when their IndexNum values match; in every other
        /// case the base comparison decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is UI_JobOrderItem && this.Id == 0 && (obj as UI_JobOrderItem).Id == 0)
                return this.IndexNum.Equals((obj as UI_JobOrderItem).IndexNum);
            else
                return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Save()
        {
            return base.Save();
        }
    }
}
