using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using BaseLib;
using DBServices.DMS;
using DMSModule.UI.SMS;
using DMSModule.ViewModels.Services.SMS;
using MVVMHelper.Validators;
using UI;
using ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace DMSModule.ViewModels.SMS.Document
{
    /// <summary>
    /// View model for entering a new revision of an SMS document; it supports adding only, so
    /// editing and saving throw NotSupportedException.
    /// </summary>
    internal class EnterChangeForSmsDocumentViewModel : ModifyOnWindowTEntityViewModel<UI_SmsChangeDocument>, IDataErrorInfo
    {
        //------------------------------------Свойства---------------------------------------------
        public ManageCheckedTFileItemCollectionViewModel<DMS_SmsDocumentFileInfo> FileListManagedVM { get; set; }

        private UI_CheckedItemCollection<UI_FileItem<DMS_SmsDocumentFileInfo>> _DocFiles;

        /// <summary>
        /// True while the user has cleared VersionDate; the model keeps its last non-null value, so
        /// this flag is what makes the getter report null.
        /// </summary>
        private bool _IsVersionDateNull;

        private bool _IsLastDateNull;

        /// <summary> Дата Редакции </summary>
        public DateTime? VersionDate
        {
            get
            {
                // The model field itself is never set to null, so reading it directly would hide a
                // cleared date.
                return _IsVersionDateNull ? (DateTime?) null : ModifyTModel.VersionDate;
            }
            set
            {
                // A null value leaves the model date unchanged and only sets the flag.
                if (value.HasValue)
                    ModifyTModel.VersionDate = value.Value;

                _IsVersionDateNull = !value.HasValue;

                RaisePropertyChanged(() => VersionDate);
            }
        }

        /// <summary> Дата Последнего изменения </summary>
        public DateTime? LastDate
        {
            get
            {
                // Same pattern as VersionDate: a cleared date is reported as null without touching
                // the model value.
                return _IsLastDateNull ? (DateTime?) null : ModifyTModel.LastDate;
            }
            set
            {
                if (value.HasValue)
                    ModifyTModel.LastDate = value.Value;

                _IsLastDateNull = !value.HasValue;

                RaisePropertyChanged(() => LastDate);
            }
        }

        /// <summary>
        ///     Исходная ревизия
        /// </summary>
        public UI_SmsDocument SourceDocument { get; set; }

        /// <summary>
        /// Ссылка на метод родительской VM, который вызывается, когда заканчивается процесс обновления ревизии
        /// </summary>
        private Action _onFinishEnterChange { get; set; }

        /// <summary>
        /// Набор дат для DatePicker VersionDate, которые будут закрыты для выбора
        /// </summary>
        public List<CalendarDateRange> VersionDate_BlackOutDates { get; private set; }

        /// <summary>
        /// Набор дат для DatePicker LastDate, которые будут закрыты для выбора
        /// </summary>
        public List<CalendarDateRange> LastDate_BlackOutDates { get; private set; }

        //------------------------------------Конструкторы---------------------------------------------
        #region Constructor

        /// <summary>
        /// Создаёт экземпляр класса
        /// </summary>
        /// <param name="doc">Исходный документ</param>
        /// <param name="onFinishEnterChange">Ссылка на метод родительской VM, который вызывается, когда заканчивается процесс обновления ревизии</param>
        public EnterChangeForSmsDocumentViewModel(UI_SmsDocument doc, Action onFinishEnterChange)
            : base(null, null)
        {
            this.SourceDocument = doc;
            this._onFinishEnterChange = onFinishEnterChange;

            // Subscribed before initialization so the parent callback fires on every successful
            // modify command.
            OnModifyCommandExecute += EnterChangeForSmsDocumentViewModel_OnModifyCommandExecute;

            // Must run before InitializeViewModel and the file list creation: it is expected to
            // call GetTModelForAdding, which creates ModifyTModel and _DocFiles used below.
            Initialize_ActionAdd();

            InitializeViewModel();

            // _DocFiles is filled by GetTModelForAdding during Initialize_ActionAdd; moving this
            // line earlier would pass null.
            this.FileListManagedVM = new ManageCheckedTFileItemCollectionViewModel<DMS_SmsDocumentFileInfo>(this._DocFiles, true, true, true);
        }

        private void InitializeViewModel()
        {
            // Starts from the previous revision's version date, or null when the document has no
            // change yet.
            this.VersionDate = SourceDocument.LastChangeData?.VersionDate;
            // Last change date always starts empty so the user must enter it; validation rejects
            // null.
            this.LastDate = null;
            Set_BlackOutDates();
        }
        #endregion

        //------------Handlers------------------
        #region Handlers

        //------------Virtual Methods------------------
        #region Virtual Methods
        protected override UI_SmsChangeDocument GetTModelForAdding()
        {
            // The new revision copies the source document id and its latest version number, or an
            // empty string when there is no previous change.
            var model = new UI_SmsChangeDocument
                        {
                            IdSmsDocument = SourceDocument.Id,
                            VersionNumber = SourceDocument.LastChangeData != null ? SourceDocument.LastChangeData.VersionNumber : string.Empty,
                        };

            // GetFilesById returns null after showing an error, so _DocFiles may then wrap a null
            // list.
            List<UI_FileItem<DMS_SmsDocumentFileInfo>> fileInfos = new SmsDocumentService().GetFilesById(SourceDocument.Id);

            this._DocFiles = new UI_CheckedItemCollection<UI_FileItem<DMS_SmsDocumentFileInfo>>(fileInfos);

            return model;
        }

        protected override UI_SmsChangeDocument GetTModelForEditing()
        {
            throw new NotSupportedException();
        }

        protected override bool Add(UI_SmsChangeDocument obj)
        {
            // Files are split by check state: added, marked for deleting and unchanged; the marked
            // ones go to the service's filesForDel parameter.
            var filesForAdd = _DocFiles.GetItemsByState(UI_CheckedState.CheckForAdding);
            var filesForUpdate = _DocFiles.GetItemsByState(UI_CheckedState.CheckForDeleting);
            var files = _DocFiles.GetItemsByState(UI_CheckedState.None);

            return new SmsChangeDocumentService().AddWithFiles(obj, filesForAdd, filesForUpdate, files);
        }

        protected override bool Save(UI_SmsChangeDocument obj, out bool changesHaveBeenMade)
        {
            throw new NotSupportedException();
        }
        #endregion
        #endregion

        //------------Public methods------------------
        #region Public methods

        //------------Private methods------------------
        #region Private methods
        private void EnterChangeForSmsDocumentViewModel_OnModifyCommandExecute(UI_SmsChangeDocument obj)
        {
            this._onFinishEnterChange?.Invoke();
        }

        // Проверка всех элементов на пустоту, за исключением VersionNumber
        private bool IsEmpty()
        {
            // VersionNumber and VersionDate are left out because they start prefilled from the
            // source document and are compared separately in WasAddingTModelChanged.
            return LastDate == null && string.IsNullOrWhiteSpace(ModifyTModel.Description);
        }

        /// <summary>
        /// Переопределение
        /// Проверить, производилось-ли какое-либо изменение сущности(обьекта)
        /// </summary>
        protected override bool WasAddingTModelChanged()
        {
            // Any entered text or date, or a version number or date differing from the previous
            // revision, counts as a change; otherwise only file changes do.
            if (!IsEmpty()
                || ModifyTModel.VersionNumber != (SourceDocument.LastChangeData != null ? SourceDocument.LastChangeData.VersionNumber : string.Empty)
                || VersionDate != (SourceDocument.LastChangeData != null ? SourceDocument.LastChangeData.VersionDate : (DateTime?) null))
                return true;

            // A file counts as changed if it was added or marked for deleting, or its properties were edited
            // in place.
            if (_DocFiles.Any(f => f.State != UI_CheckedState.None || f.ItemObject.WasPropertiesValuesChanged))
                return true;

            return false;
        }

        /// <summary>
        /// Наполнить колекции дат для DatePicker, отображающих даты, которые нужно закрыть для выбора
        /// </summary>
        void Set_BlackOutDates()
        {
            // Without a previous change no dates are blocked and both lists stay null.
            if (SourceDocument.LastChangeData != null)
            {
                // Blocks every date up to the day before the previous version date; for a previous
                // date of 10 March the last selectable blocked day is 9 March, so that day and
                // later stay open.
                this.VersionDate_BlackOutDates = new List<CalendarDateRange> { new CalendarDateRange { End = (SourceDocument.LastChangeData.VersionDate).AddDays(-1) } };
                RaisePropertyChanged(() => VersionDate_BlackOutDates);

                this.LastDate_BlackOutDates = new List<CalendarDateRange> { new CalendarDateRange { End = (SourceDocument.LastChangeData.LastDate).AddDays(-1) } };
                RaisePropertyChanged(() => LastDate_BlackOutDates);
            }
        }

        // Проверка всех элементов для их сохранения
        protected override bool IsValid(UI_SmsChangeDocument obj, out string errorMsg)
        {
            // Date checks run before base validation so the date error message takes precedence.
            if (!isValidThisProperties())
            {
                errorMsg = UIMessager.Properties.Resources.mErIncorrectInputDate;
                return false;
            }

            return base.IsValid(obj, out errorMsg);
        }
        #endregion
        #endregion

        //------------Validation------------------
        #region Validation
        /// <summary>
        /// Внутренняя валидация элементов
        /// </summary>
        /// <param name="columnName">Имя проверяемого поля</param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "VersionDate":
                        // Both dates are required; the returned text is shown by WPF as the field
                        // error.
                        return ValidatorVM.CheckOnNull(VersionDate);
                    case "LastDate":
                        return ValidatorVM.CheckOnNull(LastDate);
                    default:
                        return null;
                }
            }
        }

        private bool isValidThisProperties()
        {
            // Checks every public property by name, but only VersionDate and LastDate return an
            // error; all others yield null.
            foreach (PropertyInfo info in GetType().GetProperties())
                if (this[info.Name] != null)
                    return false;

            return true;
        }

        /// <summary>
        /// Отличное от null значение свойства Error указывает на наличие ошибок в объекте.
        /// Свойству можно присвоить значение при определении ошибки (в зависимости от условий).
        /// </summary>
        public string Error => throw new NotSupportedException();
        #endregion
    }
}
