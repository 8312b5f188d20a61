/*
 * Edits the single company setting record in a window, with its optional logo. The record is
 * loaded once for editing; adding is not supported. Logo changes are kept apart from the record:
 * Logo holds a new or replaced file, and LogoForDel holds a saved logo the user removed. Both are
 * handed to the company setting service on save. After a save the shared company settings are
 * updated, and the current vessel's check date, document, plan and store statistics are
 * recalculated.
 */
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using PMSModule.UI.CompanySettings;
using PMSModule.ViewModels.Services.CompanySetting;
using System;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace PMSModule.ViewModels.MainForm.Settings
{
    public class CompanySettingsViewModel : ModifyOnWindowTEntityViewModel<UI_CompanySetting>
    {
        #region Commands and Properties
        public DelegateCommand LoadLogoCommand { get; set; }
        public DelegateCommand DeleteLogoCommand { get; set; }

        /// <summary>
        /// Working copy of the logo shown in the window; it may differ from ModifyTModel.Logo until
        /// saving.
        /// </summary>
        private UI_File<PMS_CompanySettingLogoFileInfo> _Logo;
        public UI_File<PMS_CompanySettingLogoFileInfo> Logo { get { return _Logo; } set { _Logo = value; RaisePropertyChanged(() => Logo); } }
        /// <summary>
        /// Set only when a logo already stored in the database (non-zero Id) is deleted; it is
        /// cleared again if a new file is loaded afterwards.
        /// </summary>
        public UI_File<PMS_CompanySettingLogoFileInfo> LogoForDel;


        private CurrentVesselStatisticViewModel VesselStatisticVM;

        public bool IsShowRequisition { get { return BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company; } }

        //for view loaded logo
        private bool isLogoExisted { get; set; }
        private long MaxLogoFileSizeToUpload = 2097152; //2 mb
        #endregion

        #region Constructors
        /// <summary>
        /// The delete command can run only while Logo is not null; RaiseCanExecuteChanged is called
        /// after every logo change so the button follows this.
        /// </summary>
        public CompanySettingsViewModel(CurrentVesselStatisticViewModel vesselStatisticVM) : base() 
        {
            LoadLogoCommand = new DelegateCommand(OnLoadLogo);
            DeleteLogoCommand = new DelegateCommand(OnDeleteLogo, canExecuteLoadLogoCommand);

            VesselStatisticVM = vesselStatisticVM;
            Initialize_ActionEdit();
        }
        #endregion

        #region Methods
        protected override UI_CompanySetting GetTModelForAdding()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The loaded record's logo becomes the working Logo, and the flags for the load and delete
        /// commands are set from it.
        /// </summary>
        protected override UI_CompanySetting GetTModelForEditing()
        {
            CompanySettingService companySettingService = new CompanySettingService();
            var res = companySettingService.Get(false);

            Logo = res.Logo;
            isLogoExisted = Logo != null;
            DeleteLogoCommand.RaiseCanExecuteChanged();

            return res;
        }

        protected override bool Add(UI_CompanySetting obj)
        {
            throw new NotImplementedException();
        }

        protected override bool Save(UI_CompanySetting obj, out bool changesHaveBeenMade)
        {
            CompanySettingService companySettingService = new CompanySettingService();
            // A pending deletion clears the model's logo. While the model still holds a logo, the
            // working Logo is set to null before saving, so it is not also passed to the service.
            if (LogoForDel != null) obj.Logo = null;
            if (obj.Logo != null)
                Logo = null;

            // An Id of 0 means no settings row is stored yet, so it is added; otherwise it is
            // saved with the logo to store and the logo to delete.
            if (obj.Id == 0)
                changesHaveBeenMade = companySettingService.Add(obj, Logo);
            else changesHaveBeenMade = companySettingService.Save(obj, Logo, LogoForDel, out changesHaveBeenMade);

            // Shared settings are refreshed before the statistics are recalculated below.
            PMSCompanySetting.Update();

            VesselStatisticVM.ReloadCheckDate();

            VesselStatisticVM.CalculateDocumentsStatistic();
            VesselStatisticVM.CalculatePlanStatistic();
            VesselStatisticVM.CalculateStoreStatistic();

            return changesHaveBeenMade;
        }

        /// <summary>
        /// With no stored logo, a fresh file is created and used only if the user picked one. With
        /// a stored logo, a copy without data is browsed into. Its fields are copied into Logo (or
        /// the model's logo), data is prepared only if the file actually changed, and any pending
        /// deletion is cancelled.
        /// </summary>
        private void OnLoadLogo()
        {
            if (!isLogoExisted)
            {
                UI_File<PMS_CompanySettingLogoFileInfo> newUploadFile = new UI_File<PMS_CompanySettingLogoFileInfo>();
                if (BrowserAndThenUploadSelectFileLogo(newUploadFile)) Logo = newUploadFile;

                if (Logo!=null) Logo.ApplyFileDataForSaving();
            }
            else
            {
                UI_File<PMS_CompanySettingLogoFileInfo> viewLogoFile = new UI_File<PMS_CompanySettingLogoFileInfo>();

                if (Logo != null) viewLogoFile.CopyFieldsFromFileSource_WithoutDataField(Logo);
                else viewLogoFile.CopyFieldsFromFileSource_WithoutDataField(ModifyTModel.Logo);

                if (BrowserAndThenUploadSelectFileLogo(viewLogoFile))
                {
                    if (Logo == null)
                        Logo = ModifyTModel.Logo;
                    Logo.CopyFieldsFromFileSource(viewLogoFile, out bool isChangedTheFile);
                    if (isChangedTheFile) Logo.ApplyFileDataForSaving();

                    if (LogoForDel != null) LogoForDel = null;
                }
            }

            DeleteLogoCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Only a logo with a database Id is queued for deletion; an unsaved upload is simply
        /// dropped. Logo is not null here because the command's can-execute check requires it.
        /// </summary>
        private void OnDeleteLogo()
        {
            if (Logo.Id != 0) LogoForDel = Logo;
            Logo = null;

            DeleteLogoCommand.RaiseCanExecuteChanged();
        }

        private bool canExecuteLoadLogoCommand()
        {
            return Logo != null;
        }


        /// <summary>
        /// Logo changes count as edits even when the record's own fields are unchanged: a queued
        /// deletion, or a working logo when the model had none.
        /// </summary>
        protected override bool WasEdittingTModelChanged()
        {
            return base.WasEdittingTModelChanged() || LogoForDel != null || (ModifyTModel.Logo == null && Logo != null);
        }

        /// <summary>
        /// Returns true only when the uploader returned a path; the stored file name is set to
        /// "logo" in either case.
        /// </summary>
        private bool BrowserAndThenUploadSelectFileLogo(UI_File<PMS_CompanySettingLogoFileInfo> uploadFile)
        {
            uploadFile.FilePath = new FileSystemWorker.FileUploader(uploadFile, MaxLogoFileSizeToUpload).ShowDialogAndUploadSelectFile("*.png;*.jpg", "Image");
            uploadFile.FileName = "logo";
            
            return uploadFile.FilePath != null;
        }
        #endregion


    }
}
