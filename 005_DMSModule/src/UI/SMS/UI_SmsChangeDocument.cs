/*
 * Wraps a DMS_SmsChangeDocument, a change record tied to an SMS document through IdSmsDocument, so
 * that its description, version number, version date, last date and IDOuter can be bound and
 * edited. Each property writes straight to the entity and raises its own change notification. The
 * indexer validates Description and VersionNumber, and Add converts three UI file lists into
 * entity file infos before a single AddComplex call.
 */
using DBServices.DMS;
using System;
using System.Collections.Generic;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace DMSModule.UI.SMS
{
    public class UI_SmsChangeDocument : UI_ChangingEntity<DMS_SmsChangeDocument>
    {
        #region Свойства

        public int IdSmsDocument
        {
            set {
                _entity.IdSmsDocument = value;
                RaisePropertyChanged(() => IdSmsDocument);
            }
            get {
                return _entity.IdSmsDocument;
            }
        }

        public string Description
        {
            set
            {
                _entity.Description = value;
                RaisePropertyChanged(() => Description);
            }
            get
            {
                return _entity.Description;
            }
        }

        public string VersionNumber
        {
            set
            {
                _entity.VersionNumber = value;
                RaisePropertyChanged(() => VersionNumber);
            }
            get
            {
                return _entity.VersionNumber;
            }
        }

        public DateTime VersionDate
        {
            set
            {
                _entity.VersionDate = value;
                RaisePropertyChanged(() => VersionDate);
            }
            get
            {
                return _entity.VersionDate;
            }
        }

        public DateTime LastDate
        {
            set
            {
                _entity.LastDate = value;
                RaisePropertyChanged(() => LastDate);
            }
            get
            {
                return _entity.LastDate;
            }
        }

        public int? IDOuter
        {
            set
            {
                _entity.IDOuter = value;
                RaisePropertyChanged(() => IDOuter);
            }
            get
            {
                return _entity.IDOuter;
            }
        }

        #endregion

        public UI_SmsChangeDocument() : base() { }

        /// <summary>
        /// The entity is handed to the base class as is; unlike the document wrappers, no file list
        /// is built here.
        /// </summary>
        public UI_SmsChangeDocument(DMS_SmsChangeDocument entity) : base(entity)
        {
        }

        public void Add(List<UI_FileItem<DMS_SmsDocumentFileInfo>> filesForAdd, List<UI_FileItem<DMS_SmsDocumentFileInfo>> filesForDel, List<UI_FileItem<DMS_SmsDocumentFileInfo>> files)
        {
            // The three lists are converted independently and then passed to AddComplex in a fixed
            // order: added, removed, then the full files list.
            var entityAdd = UIEntityListConvertor.GetTEntityList<UI_FileItem<DMS_SmsDocumentFileInfo>, DMS_SmsDocumentFileInfo>(filesForAdd);
            var entityRemove = UIEntityListConvertor.GetTEntityList<UI_FileItem<DMS_SmsDocumentFileInfo>, DMS_SmsDocumentFileInfo>(filesForDel);
            var entity = UIEntityListConvertor.GetTEntityList<UI_FileItem<DMS_SmsDocumentFileInfo>, DMS_SmsDocumentFileInfo>(files);

            _entity.AddComplex(entityAdd, entityRemove, entity);
        }

        #region INotifyDataErrorInfo

        public override string this[string columnName]
        {
            get
            {
                // Only Description and VersionNumber are checked, each with String_CheckOnEmpty
                // and bounds 1 and 1500. Every other column, including the dates and
                // IdSmsDocument, reports no error.
                switch (columnName)
                {
                    case "Description":
                        return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(Description, 1, 1500);

                    case "VersionNumber":
                        return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(VersionNumber, 1, 1500);

                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Revisions are equal when they are the same stored revision (same Id), as in the base
        /// class, so two revisions of one document stay apart.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Objects of any other type are never equal; for a UI_SmsChangeDocument the decision
            // is left to the base class.
            if (obj is UI_SmsChangeDocument)
            {
                return base.Equals(obj);
            }

            return false;
        }
        #endregion
    }
}
