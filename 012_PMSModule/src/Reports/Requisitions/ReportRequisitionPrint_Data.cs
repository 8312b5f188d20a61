/*
 * Gathers everything the requisition print form binds to: the company logo and name, today's date,
 * the printing user's name and rank, the ship, and a freshly reloaded requisition whose item list
 * is filtered. The constructor sets IsForSupplier before it calls Requisition_Initialize, because
 * the filtering reads that flag. The requisition passed in supplies only its id, kind and ship,
 * and the Requisition property is then replaced by the copy loaded from the service.
 */
using BaseLib;
using BaseLib.Services;
using DBServices.PMS;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;
using PMSModule.UI.CompanySettings;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using Shared;
using Shared.User;
using System;
using System.Linq;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace PMSModule.Reports.Requisitions
{
    class ReportRequisitionPrint_Data : NotifyPropertyChanged
    {
        #region Settings
        private UI_CompanySetting setting;
        #endregion

        public UI_Requisition Requisition { get; set; }

        public UI_File<PMS_CompanySettingLogoFileInfo> Logo
        {
            // This is null when there is no company setting; the constructor loads the logo
            // beforehand only when the setting is present.
            get { return setting?.Logo; }
        }

        private bool isForSupplier;
        public bool IsForSupplier
        {
            get { return isForSupplier; }
            set
            {
                isForSupplier = value;
                RaisePropertyChanged(() => IsForSupplier);
            }
        }

        public bool IsModuleCompany
        {
            get { return AppManager.CommonInfo.Module_IsCompany; }
        }

        public string CompanyName
        {
            get { return AppManager.CommonInfo.CompanyName; }
        }

        public DateTime DatePrint
        {
            get { return DateTime.Today; }
        }

        /// <summary>
        /// The user is captured once when the object is created, and the name and rank getters
        /// below read it directly.
        /// </summary>
        private UI_User user = AppManager.CurrentUser as UI_User;

        public string UserName
        {
            get {
                // A user linked to a person prints that person's name; otherwise the account name
                // is used, falling back to the login when the name is null.
                if (user.PMSAccess.IsPerson)
                {
                    return user.PMSAccess.Person.Name;
                }
                else return user.Name != null? user.Name: user.Login;
            }
        }

        public string UserRank
        {
            get 
            {
                if (user.PMSAccess.IsPerson)
                {
                    // The rank is empty text when the user is not a person or when the person's
                    // rank id has no rank.
                    if (Person.HasRank(user.PMSAccess.Person.IdRank))
                    {
                        Rank rank = new Rank(user.PMSAccess.Person.IdRank);
                        return rank.Name;
                    }
                    else return "";
                }

                else return "";
            }
        }

        private Ship _CurrentShip;
        public Ship CurrentShip
        {
            get { return _CurrentShip; }
            set
            {
                _CurrentShip = value;
                RaisePropertyChanged(() => CurrentShip);
            }
        }

        public ReportRequisitionPrint_Data(UI_Requisition requisition, bool forSupplier = false)
        {
            this.Requisition = requisition;

            // When the module's current ship is empty, the requisition's own ship is shown
            // instead.
            CurrentShip = Shared.Module.CurrentShip.IsEmpty ? Requisition.Ship : Shared.Module.CurrentShip;

            this.IsForSupplier = forSupplier;

            this.setting = PMSModule.PMSCompanySetting.CompanySetting;
            if (setting != null)
                setting.LoadLogo();

            Requisition_Initialize(requisition);
        }

        void Requisition_Initialize(UI_Requisition requisition)
        {
            // The item lists of the argument are not used: the requisition is reloaded by id
            // together with its items, and the filters below work on that loaded copy.
            Requisition = new RequisitionService().GetByIdWithItemsReadOnlyByCompany(requisition.Id);

            if (requisition.Kind == RequisitionKind.Spare)
            {
                // The supplier copy keeps only Confirmed, Delivery and Rejected items. The
                // internal copy drops only Rejected ones.
                if (IsForSupplier)
                    Requisition.Items = Requisition.Items.Where(item => item.Status == OrderItemStatus.Confirmed
                                                                        || item.Status == OrderItemStatus.Delivery
                                                                        || item.Status == OrderItemStatus.Rejected)
                                                         .ToList();
                else
                    Requisition.Items = Requisition.Items.Where(item => item.Status != OrderItemStatus.Rejected)
                                                         .ToList();

                // EnumerateItems runs after the filter, so it sees only the kept items, and its
                // result replaces the list.
                Requisition.Items = new SpareOrderItemService().EnumerateItems(Requisition.Items, true);

                // Each remaining spare item gets its ship store item loaded by a separate service
                // call.
                foreach (var item in Requisition.Items)
                    new SpareOrderItemService().LoadShipStoreItemForOrderItem(item);
            }
            else
            {
                // Non-spare requisitions use the job item list, with the same status rules as
                // spare items.
                if (IsForSupplier)
                    Requisition.ItemsJob = Requisition.ItemsJob.Where(item => item.Status == OrderItemStatus.Confirmed
                                                                              || item.Status == OrderItemStatus.Delivery
                                                                              || item.Status == OrderItemStatus.Rejected)
                                                               .ToList();
                else
                    Requisition.ItemsJob = Requisition.ItemsJob.Where(item => item.Status != OrderItemStatus.Rejected)
                                                               .ToList();

                Requisition.ItemsJob = new JobOrderItemService().EnumerateItems(Requisition.ItemsJob, true);
            }
        }
    }
}
