using System.Windows;

namespace UIMessager.Services.Message
{
    /// <summary>
    /// Error messages: the plain error window and the kinds of error that UserMsgManager turns into
    /// a message text. Several names of a kind stand for the same message.
    /// </summary>
    public static class MsgError
    {
        public enum BaseType
        {
            Error,
            ERROR = Error, ER = Error, GeneralError = Error, Base = Error, Default = Error, Undefined = Error,
            Common = Error, Standart = Error, Simple = Error, Full = Error, Everyone = Error, UserMsg = Error,
            ShowErrorMessage = Error, ShowErrorException = Error, Showother = Error, cant_show = Error,
            UnknownOperation = Error, Warning = Error, Info = Error,

            Load,
            Loading = Load, LoadData = Load, erLoadingData = Load, ErrorLoading = Load, Refresh = Load,

            Save,
            Saving = Save, SaveData = Save, SavingFailed = Save, SaveObject = Save, SaveDataDb = Save,
            SAVE_ERROR = Save, Update = Save, CanNotSave = Save, ErrorExportNoPrint = Save,

            Add,
            Adding = Add, AddData = Add, AddingFailed = Add, AddObject = Add, AddDataDb = Add,
            Creation = Add, Creating = Add, CanNotAdd = Add,

            Delete,
            Deleting = Delete, DeleteData = Delete, DelData = Delete, Del = Delete, DeletingFailed = Delete,
            Removing = Delete, CanNotDelete = Delete,

            Critical,
            CriticalError = Critical, ApplicationError = Critical, InternalError = Critical,
            UnExpectable = Critical, ContactSoftwareDeveloper = Critical,

            DataBaseError,
            DatabaseError = DataBaseError, DatabaseGeneralError = DataBaseError, AdoNetException = DataBaseError,

            FileSystem
        }

        public enum Type
        {
            Common = BaseType.Error,
            Save = BaseType.Save,
            FileSystem = BaseType.FileSystem
        }

        public enum TypeMsgError
        {
            ApplicationError = BaseType.Critical,
            DBInsertError = BaseType.Add,
            DBUpdateError = BaseType.Save,
            DBValidateError = BaseType.Save
        }

        public static void Show(string message)
        {
            MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// A message of the exchange with 1C: it is also written to the exchange's own log, which
        /// the exchange window opens.
        /// </summary>
        public static void Show1C(string message)
        {
            BaseLib.CustomLog.Logger<BaseLib.CustomLog.Log1C>.LogMessage(message);
            Show(message);
        }
    }
}
