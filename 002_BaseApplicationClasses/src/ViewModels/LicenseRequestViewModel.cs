/*
 * View models for the license request dialog and its contact panel. LicenseRequestViewModel
 * prepares a request when it is created. Its command validates through the view's
 * OnValidateHasError handler, asks for a file, saves the request, opens the folder and then raises
 * OnClose. ContactInfoViewModel copies AppManager's contact details into settable properties.
 */
namespace BaseApplicationClasses.ViewModels
{
    using System.IO;

    using BaseApplicationClasses.Helpers.Lexcises;
    using BaseLib;

    using Microsoft.Practices.Prism.Commands;

    using UIMessager.Services.Message;

    public class LicenseRequestViewModel
    {
        internal event WindowClose OnClose;
        public delegate void WindowClose();

        internal event ValidateHasError OnValidateHasError;
        public delegate bool ValidateHasError(bool isVessel);

        public DelegateCommand FormRequestCommand { get; private set; }
        public LexciseRequestViewModel LexRequst { get; private set; }
        public ProgramInfoViewModel ProgramInfo { get; set; }
        public bool IsShipModule { get; private set; }

        public LicenseRequestViewModel(RequestReasons reason, ProgramInfoViewModel progInfoVM)
        {
            // The request is built once, when the dialog is created, so its GenerateDate is the
            // creation time and not the save time.
            LexRequst = new LexciseRequestViewModel(LexciseRequestManager.PrepareLexciseRequest(reason));
            FormRequestCommand = new DelegateCommand(OnFormRequest);
            ProgramInfo = progInfoVM;
            // Both the Ship and AutoShip module types count as the ship module for validation.
            IsShipModule = progInfoVM.ModuleType == CommonProgrammInfo.TypeModule.Ship || progInfoVM.ModuleType == CommonProgrammInfo.TypeModule.AutoShip;
        }

        #region Callback methods

        /// <summary>
        /// Форимрует и сохранет запрос на лицензию.
        /// </summary>
        private void OnFormRequest()
        {
            if (HasError())
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return;
            }

            // Generate default file name for save
            var requestName = LexciseRequestManager.LexciseRequestDefaultFileName(LexRequst.ComputerName, AppManager.CommonInfo.Projects[0].ToString());

            // Save dialog
            var filename = FileDialogManager.ChooseFileForSaving(LexciseRequestManager.LEXCISE_REQUEST_FILE_EXTENSION, requestName);
            // A null or empty name stops here without any message and leaves the dialog open.
            if (string.IsNullOrEmpty(filename))
                return;

            // Save Request
            if (LexciseRequestManager.SaveLexciseRequest(LexRequst.LexciseRequest, filename))
            {
                // Opens the folder that now holds the file. The dialog closes only on success; on
                // failure it stays open so the user can try again.
                FileManager.OpenFile(Path.GetDirectoryName(filename), null);
                if (OnClose != null)
                    OnClose();
            }
            else
            {
                MsgError.Show(Properties.ResourcesMsg.mErCreateRequest);
            }
        }

        private bool HasError()
        {
            // With no handler attached, the input counts as valid.
            if (OnValidateHasError == null)
                return false;
            // IsShipModule is passed to the handler, and its result alone decides whether the
            // input is rejected.
            return OnValidateHasError(IsShipModule);
        }

        #endregion

    }

    public class ContactInfoViewModel
    {
        public string Email { get; set; }
        public string Site { get; set; }
        public string Skype { get; set; }
        public string Tel { get; set; }
        public string SupportTel { get; set; }

        /// <summary>
        /// The values are copied once, so later changes in AppManager don't reach this object.
        /// </summary>
        public ContactInfoViewModel()
        {
            Email = AppManager.ContactInfo.Email;
            Site = AppManager.ContactInfo.Site;
            Skype = AppManager.ContactInfo.Skype;
            Tel = AppManager.ContactInfo.Tel;
            SupportTel = AppManager.ContactInfo.SupportTel;
        }

    }

}
