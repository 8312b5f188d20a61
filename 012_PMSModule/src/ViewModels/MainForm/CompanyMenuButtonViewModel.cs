/*
 * Backs the company menu buttons. Each command opens a store, monitor, document, requisition,
 * import-export or SMS view, and the store and document commands then ask the shared statistics
 * view model to recount. Two callbacks from the owner are kept: one sets the owner's company-shown
 * state when the monitor view reports back, and one is passed to the multiple import-export view.
 * The multiple import-export button's visibility is computed from the access manager on every
 * read, so the owner must call CurrentUserChange or ADESettingsChanged for bindings to read it
 * again.
 */
using System;
using System.Linq.Expressions;
using System.Windows;

using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using static BaseLib.CommonProgrammInfo;
using DBServices.UsualEntity;

namespace PMSModule.ViewModels.MainForm
{
    public class CompanyMenuButtonViewModel : NotificationObject
    {
        private Action<bool> _setProperty_IsCompanyShow;
        private Action _onImported;

        #region Свойства VM

        public Visibility BtnMultipleIE_Visibility
        {
            get { return ImportExport.Managers.ADE.AccessManager.IsMultiIE_available ? Visibility.Visible : Visibility.Collapsed; }
        }
        #endregion Свойства VM

        #region Команды

        public DelegateCommand StoreCompanyCommand { get; private set; }
        public DelegateCommand MonitorCommand { get; private set; }
        public DelegateCommand CompanyDocManagementCommand { get; private set; }
        public DelegateCommand CompanyOrderCommand { get; private set; }
        public DelegateCommand MultipleIECommand { get; private set; }
        public DelegateCommand SMSCommand { get; private set; }
        #endregion Команды

        #region Свойства для xaml

        /// <summary>
        /// Тип судна на данный момент
        /// </summary>
        public TypeCraft TypeCraft
        {
            get
            {
                return BaseLib.AppManager.CommonInfo.Craft;
            }
        }

        public CompanylStatisticViewModel CompanylStatisticVM { get; private set; }
        #endregion Свойства для xaml
        
        #region Конструкторы
        
        public CompanyMenuButtonViewModel(Action<bool> setProperty_IsCompanyShow, Action onImported)
        {
            this._setProperty_IsCompanyShow = setProperty_IsCompanyShow;
            this._onImported = onImported;

            // This is the module's single statistics instance, so recounts started here also show
            // wherever else that instance is bound.
            this.CompanylStatisticVM = PMSModule.Module.CompanylStatisticVM;

            this.InitializeVM();
        }
        #endregion Конструкторы
        

        private void InitializeVM()
        {
            this.StoreCompanyCommand = new DelegateCommand(this.OnStoreCompanyCommand);
            this.MonitorCommand = new DelegateCommand(this.OnMonitorCommand);
            this.CompanyDocManagementCommand = new DelegateCommand(this.OnCompanyDocManagementCommand);
            this.CompanyOrderCommand = new DelegateCommand(this.OnCompanyOrderCommand);
            this.MultipleIECommand = new DelegateCommand(this.OnMultipleIECommand);
            this.SMSCommand = new DelegateCommand(this.OnSMSCommand);
        }

        public void CurrentUserChange()
        {
            this.RaisePropertyChanged(() => this.BtnMultipleIE_Visibility);
        }

        public void ADESettingsChanged()
        {
            this.RaisePropertyChanged(() => this.BtnMultipleIE_Visibility);
        }


        #region Events

        private void OnStoreCompanyCommand()
        {
            //запуститься система учета склада
            PMSModule.Forms.Store.StoreForm store = new Forms.Store.StoreForm(false, null, false, true);
            store.ShowDialog();

            //пересчитать статистику для store
            this.CompanylStatisticVM.CalculateStoreStatistic();
        }

        private void OnMonitorCommand()
        {
            // Whatever tab the monitor view passes back, the owner is told to set its
            // company-shown flag to false; the ?. skips this when no callback was supplied.
            ViewCreator.MonitorView_Show(tab => this._setProperty_IsCompanyShow?.Invoke(false));
        }
        
        private void OnCompanyDocManagementCommand()
        {
            DMSModule.ViewCreator.CompanyDocumentsView_Show();

            // Overdue documents are recounted after the documents view call returns.
            this.CompanylStatisticVM.CalculateDocumentsOverdue();
        }

        private void OnCompanyOrderCommand()
        {
            // The requisition list opens only for a company or ship module, always in fleet-list
            // mode; any other module gets a not-available message instead.
            if (BaseLib.AppManager.CommonInfo.Module_IsCompany || BaseLib.AppManager.CommonInfo.Module_IsShip)
            {
                bool isFleetList_show = true;

                ViewCreator.RequisitionListView_Show(isFleetList_show);
            }
            else
                UIMessager.Services.Message.MsgInformation.Show(Resources.Properties.ResourcesMainW.txtNotAvailableModule);
        }

        private void OnMultipleIECommand()
        {
            ImportExport.ViewCreator.MultipleExportImportView_Show(this._onImported, true);
        }

        private void OnSMSCommand()
        {
            // When the licence flag disallows SMS, an information message is shown and the SMS
            // view is not opened.
            if (BaseLib.AppManager.CommonInfo.DisallowSMS)
            {
                UIMessager.Services.Message.MsgInformation.Show(Resources.Properties.ResourcesMainW.txtNotAvailableModuleForLic);
            }
            else
                DMSModule.ViewCreator.SmsView_Show();
        }
        #endregion Events
    }
}
