/*
 * Wraps a DMS_SmsDocument for the UI. Names, number and partition id write straight through to the
 * entity, while FullNumber, Name and the version fields are derived on each read. The partition is
 * wrapped lazily from the entity, and the entity's last change record supplies the version number
 * and dates. Delete is routed to the entity's DeleteAndCreateRemoveCommandsForAllShips instead of
 * the base implementation. Two static checks ask the entity layer whether a partition holds
 * documents or whether a number is already used. SmsDocumentComparerByFullNumber orders documents
 * by the partition-prefixed number.
 */
using DBServices.DMS;
using DBServices.Services;
using DMSModule.UI.Convertors;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Data;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace DMSModule.UI.SMS
{
    public class UI_SmsDocument : UI_ChangingEntity<DMS_SmsDocument>
    {
        #region Свойства

        public string Name_rus
        {
            set
            {
                _entity.Name_rus = value;
                RaisePropertyChanged(() => Name_rus);
            }
            get
            {
                return _entity.Name_rus;
            }
        }

        public string Name_en
        {
            set
            {
                _entity.Name_en = value;
                RaisePropertyChanged(() => Name_en);
            }
            get
            {
                return _entity.Name_en;
            }
        }

        /// <summary>
        /// The partition number is prefixed when a partition is present: partition "3" and number
        /// "12" give "3.12". Without a partition the result is just Number.
        /// </summary>
        public string FullNumber { get { return SmsPartition != null ? string.Format("{0}.{1}", SmsPartition.Number, Number) : Number; } }

        public string Number
        {
            set
            {
                _entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
            get
            {
                return _entity.Number;
            }
        }

        public int IdSmsPartition
        {
            set
            {
                _entity.IdSmsPartition = value;
                RaisePropertyChanged(() => IdSmsPartition);
            }
            get
            {
                return _entity.IdSmsPartition;
            }
        }

        public string Name
        {
            get
            {
                // A new converter is made on every read, with Name_rus and Name_en passed in that
                // order. Name is null if the converter returns anything other than a string.
                IMultiValueConverter converter = new TranslateValueMultiConverter();
                object[] values = new string[] { Name_rus, Name_en };
                return converter.Convert(values, null, null, null) as string;
            }
        }

        UI_SmsPartition _SmsPartition;
        public UI_SmsPartition SmsPartition
        {
            get
            {
                // The wrapper is built on the first read that finds a partition on the entity,
                // then reused.
                if (_SmsPartition == null && _entity.SmsPartition != null)
                    _SmsPartition = new UI_SmsPartition(_entity.SmsPartition);

                return _SmsPartition;
            }
            set
            {
                _SmsPartition = value;
                // Unlike the document title setter, this always rewrites the Id and notifies. A
                // null partition sets IdSmsPartition to 0.
                IdSmsPartition = value == null ? 0 : value.Id;
                RaisePropertyChanged(() => SmsPartition);
            }
        }

        /// <summary>
        /// All version values come from the entity's last change record and are null when there is
        /// none.
        /// </summary>
        public DMS_SmsChangeDocument LastChangeData { get { return _entity.LastChangeData; } }
        public string VersionNumber { get { return LastChangeData == null ? null : LastChangeData.VersionNumber; } }
        public DateTime? VersionDate { get { return LastChangeData == null ? (DateTime?)null : LastChangeData.VersionDate; } }
        public DateTime? LastDateChange { get { return LastChangeData == null ? (DateTime?)null : LastChangeData.LastDate; } }

        List<UI_FileItem<DMS_SmsDocumentFileInfo>> _Files;
        public List<UI_FileItem<DMS_SmsDocumentFileInfo>> Files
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
        /// Read from the entity rather than counted from Files, and it has no setter here.
        /// </summary>
        public int FilesCount
        {
            get
            {
                return _entity.FilesCount;
            }
         }

        public bool HasFiles
        {
            get
            {
                return FilesCount > 0;
            }
        }

        #endregion

        public UI_SmsDocument() : base() { }

        public UI_SmsDocument(DMS_SmsDocument entity) : base(entity)
        {
            // Files stays null when the entity has no file list.
            if (_entity.Files != null && Files == null)
            {
                Files = new List<UI_FileItem<DMS_SmsDocumentFileInfo>>();
                foreach (var f in _entity.Files)
                {
                    Files.Add(new UI_FileItem<DMS_SmsDocumentFileInfo>(f));
                }
            }
        }

        public override void Delete()
        {
            // Deletion does not go through the base Delete; the entity call handles it.
            _entity.DeleteAndCreateRemoveCommandsForAllShips();
        }

        public override string ToString()
        {
            // Shows Name, so the text depends on what the converter returns for the two names.
            return Name;
        }

        #region INotifyDataErrorInfo

        public override string this[string columnName]
        {
            get
            {
                // Both names are checked with bounds 1 and 1500, Number with 1 and 50, and
                // IdSmsPartition with SelectedId_CheckOnEmpty. Other columns report no error.
                switch (columnName)
                {
                    case "Name_rus":
                        return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(Name_rus, 1, 1500);

                    case "Name_en":
                        return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(Name_en, 1, 1500);

                    case "IdSmsPartition":
                        return MVVMHelper.Validators.ValidatorVM.SelectedId_CheckOnEmpty(IdSmsPartition);

                    case "Number":
                        return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(Number, 1, 50);

                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Whether the partition contains any document at all, for example before the partition
        /// is removed.
        /// </summary>
        public static bool IsAnyExistInPartition(UI_SmsPartition partition)
        {
            // The partition must not be null, since its Id is read directly.
            return DMS_SmsDocument.IsAnyExistInPartition(partition.Id);
        }

        public static bool IsExistDocWithSameNumber(UI_SmsDocument doc)
        {
            // The document's own Id is passed along with its number and partition id.
            return DMS_SmsDocument.IsExistDocInPartitionWithSameNumber(doc.Number, doc.IdSmsPartition, doc.Id);
        }
        #endregion
    }

    public class SmsDocumentComparerByFullNumber : MVVMHelper.Extensions.ICustomComparer
    {
        public System.ComponentModel.ListSortDirection SortDirection { get; set; }

        public int Compare(object x, object y)
        {
            var _x = x as UI_SmsDocument;
            var _y = y as UI_SmsDocument;

            // FullNumber strings are compared by MultipleNumberComparer, and an argument that is
            // not a document is compared as null.
            MultipleNumberComparer comparer = new MultipleNumberComparer();
            var result = comparer.Compare(_x?.FullNumber, _y?.FullNumber);

            // Descending negates the ascending result.
            return SortDirection == System.ComponentModel.ListSortDirection.Ascending ? result : result * (-1);
        }
    }
}
