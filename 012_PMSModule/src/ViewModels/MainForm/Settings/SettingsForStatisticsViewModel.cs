/*
 * Edits the one job statistic setting record in a window. It loads the record for editing at
 * construction and adds or saves it on save; adding through the base flow is not supported.
 * IsNotUseSettings starts true when both periods are empty, and setting it clears both periods.
 * IsEnabled is false for a record not yet stored. A command loads change info and shows a popup
 * when some is found.
 */
using DBServices.PMS.Job;
using Microsoft.Practices.Prism.Commands;
using PMSModule.UI.Job;
using PMSModule.ViewModels.Services.Jobs;
using System;
using ViewModelBaseSolutions.ModifyVM;

namespace PMSModule.ViewModels.MainForm.Settings
{
    class SettingsForStatisticsViewModel : ModifyOnWindowTEntityViewModel<UI_JobStatisticSetting>
    {
        #region Commands and Properties
        public DelegateCommand ShowChageInfoPopupCommand { get; set; }

        private bool _IsNotUseSettings;
        /// <summary>
        /// Every assignment clears both periods in ModifyTModel, whether it sets the flag to true
        /// or to false.
        /// </summary>
        public bool IsNotUseSettings { get { return _IsNotUseSettings; } set { _IsNotUseSettings = value; OnIsNotUseSettingsPropertyChanged();  RaisePropertyChanged(() => IsNotUseSettings); } }

        private bool _IsEnabled;
        public bool IsEnabled { get { return _IsEnabled; } set { _IsEnabled = value; RaisePropertyChanged(() => IsEnabled); } }

        private bool _ShowChangeInfoPopup;
        public bool ShowChangeInfoPopup { get { return _ShowChangeInfoPopup; } set { _ShowChangeInfoPopup = value; RaisePropertyChanged(() => ShowChangeInfoPopup); } }


        #endregion

        #region Constructors
        public SettingsForStatisticsViewModel() : base()
        {

            Initialize_ActionEdit();
            // The backing fields are set directly, so the setter's clearing of both periods does
            // not run while the loaded values are still being read.
            if (!ModifyTModel.PeriodOfJobDataInputInDays.HasValue && !ModifyTModel.PeriodOfJobDataInputInPercent.HasValue) _IsNotUseSettings = true;
            // Id 0 means no stored record yet, so IsEnabled is false until one is stored.
            if (ModifyTModel.Id == 0) _IsEnabled = false;
            else _IsEnabled = true;

            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChageInfoPopup);


        }
        #endregion

        #region Methods
        protected override UI_JobStatisticSetting GetTModelForAdding()
        {
            throw new NotImplementedException();
        }

        protected override UI_JobStatisticSetting GetTModelForEditing()
        {
            JobStatisticSettingService Service = new JobStatisticSettingService();
            UI_JobStatisticSetting res = Service.GetForEdit();
            return res;
        }

        protected override bool Add(UI_JobStatisticSetting obj)
        {
            throw new NotImplementedException();
        }

        protected override bool Save(UI_JobStatisticSetting obj, out bool changesHaveBeenMade)
        {
            JobStatisticSettingService Service = new JobStatisticSettingService();
            // A record with Id 0 is added, any other is saved; either way the result becomes
            // changesHaveBeenMade.
            if (obj.Id == 0)
                changesHaveBeenMade = Service.Add(obj);
            else changesHaveBeenMade = Service.Save(obj, out changesHaveBeenMade);


            return changesHaveBeenMade;
        }

        public void OnIsNotUseSettingsPropertyChanged()
        {
            ModifyTModel.PeriodOfJobDataInputInDays = default(Nullable<int>);
            ModifyTModel.PeriodOfJobDataInputInPercent = default(Nullable<int>);
        }

        /// <summary>
        /// The popup is opened only when LoadChangeInfo returns true for the current model;
        /// otherwise ShowChangeInfoPopup keeps its value.
        /// </summary>
        private void OnShowChageInfoPopup()
        {
            JobStatisticSettingService Service = new JobStatisticSettingService();
            if(Service.LoadChangeInfo(ModifyTModel))
                ShowChangeInfoPopup = true;
        }
        #endregion
    }
}
