/*
 * Data holder for a document record that carries its note, document, expiry and confirm-until
 * dates, a notification value, an active flag and two title identifiers. It extends DualChanged,
 * and the properties here only store and return their fields without checks.
 */
using System;

namespace ImportExport.SerializableEntities
{

    public class SerializableDMS_Document : DualChanged
    {

        #region Variables

        string _Note;
        /// <summary>
        /// All three dates are nullable, so a document may lack any of them.
        /// </summary>
        DateTime? _DocumentDate;
        DateTime? _ExpUntilDate;
        DateTime? _ConfirmUntilDate;
        /// <summary>
        /// Nullable, so no notification value is distinct from zero.
        /// </summary>
        int? _Notification;
        bool _IsActive;
        /// <summary>
        /// Nullable local title id, paired with a non-nullable outer id that reads 0 until
        /// assigned.
        /// </summary>
        int? _IdDocumentTitle;
        /// <summary>
        /// Because this is a plain int, an unset outer id cannot be told apart from an id of 0.
        /// </summary>
        int _IdDocumentTitleOuter;

        #endregion

        #region Properties

        public string Note
        {
            set
            {
                _Note = value;
            }
            get
            {
                return _Note;
            }
        }

        public DateTime? DocumentDate
        {
            set
            {
                _DocumentDate = value;
            }
            get
            {
                return _DocumentDate;
            }
        }

        public DateTime? ExpUntilDate
        {
            set
            {
                _ExpUntilDate = value;
            }
            get
            {
                return _ExpUntilDate;
            }
        }

        public DateTime? ConfirmUntilDate
        {
            set
            {
                _ConfirmUntilDate = value;
            }
            get
            {
                return _ConfirmUntilDate;
            }
        }

        public int? Notification
        {
            set
            {
                _Notification = value;
            }
            get
            {
                return _Notification;
            }
        }

        public bool IsActive
        {
            set
            {
                _IsActive = value;
            }
            get
            {
                return _IsActive;
            }
        }

        public int? IdDocumentTitle
        {
            set
            {
                _IdDocumentTitle = value;
            }
            get
            {
                return _IdDocumentTitle;
            }
        }

        /// <summary>
        /// Nothing here keeps this value consistent with IdDocumentTitle. Both are set
        /// independently.
        /// </summary>
        public int IdDocumentTitleOuter
        {
            set
            {
                _IdDocumentTitleOuter = value;
            }
            get
            {
                return _IdDocumentTitleOuter;
            }
        }

        #endregion
    }
}
