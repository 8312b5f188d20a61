using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices;
using DBServices.PMS;
using Shared.User;

namespace Shared
{
    /// <summary>
    /// What the logged-in user may do, worked out once from the user's roles when the user logs
    /// in: system administrator, administrator, and the maintenance roles of the user's PMS access
    /// (ship catalogue manager, template manager, the departments open to the user).
    /// </summary>
    public class UserAccess
    {
        public UserAccess(UI_User user)
        {
            IsSysAdmin = user.IsSysAdmin;
            IsAdmin = user.IsAdmin;
            IsSuperUser = user.IsSuperUserOnShip;

            bool isCatalogueManager = user.PMSAccess != null && user.PMSAccess.ShipCatalogueManage;
            bool isTemplateManager = user.PMSAccess != null && user.PMSAccess.TemplatesManage;
            bool isCompany = AppManager.CommonInfo.Module_IsTypeCompany;

            IsUsers_managed = IsSysAdmin || IsAdmin;
            IsExportImport_available = IsAdmin;
            IsShipCatalogue_create = IsAdmin || isCatalogueManager;
            IsStore_manage = IsAdmin || isCatalogueManager;
            IsInformationBooks_modifiable = IsAdmin || isCatalogueManager;
            // Templates are kept by the company and handed to the ships, so only a company-type
            // install edits them.
            IsTemplateEditor_manage = isCompany && (IsAdmin || isTemplateManager);
            IsFleetDirectories_manage = isCompany && IsAdmin;
            IsCompanyDirectories_manage = isCompany && IsAdmin;
            IsCompanyDirectoriesReq_manage = isCompany && IsAdmin;

            // Null means every department: a user limited to some sees only those (and whatever
            // belongs to no department).
            if (user.PMSAccess != null && !user.PMSAccess.AccessToAllPartitions)
                AvailableIDPartitions = (user.PMSAccess.UserPartitions ?? new List<PMS_User_Partition>()).Select(item => item.IdPartition).ToList();
        }

        public bool IsSysAdmin { get; private set; }
        public bool IsAdmin { get; private set; }
        /// <summary>
        /// The administrator of a ship install, whose new records start as accepted by the ship.
        /// </summary>
        public bool IsSuperUser { get; private set; }

        public bool IsUsers_managed { get; private set; }
        public bool IsExportImport_available { get; private set; }
        public bool IsShipCatalogue_create { get; private set; }
        public bool IsStore_manage { get; private set; }
        public bool IsTemplateEditor_manage { get; private set; }
        public bool IsInformationBooks_modifiable { get; private set; }
        public bool IsFleetDirectories_manage { get; private set; }
        public bool IsCompanyDirectories_manage { get; private set; }
        public bool IsCompanyDirectoriesReq_manage { get; private set; }

        /// <summary>
        /// The directories of the maintenance catalogue (departments, job and counter types).
        /// </summary>
        public bool Can_ManageInformationBooks
        {
            get { return IsInformationBooks_modifiable; }
        }

        /// <summary>
        /// The directories of the current ship; there are none without a current ship.
        /// </summary>
        public bool IsVesselDirectories_manage
        {
            get { return IsAdmin && Module.CurrentShip != null; }
        }

        /// <summary>
        /// The departments open to the user, or null for all of them.
        /// </summary>
        public List<int> AvailableIDPartitions { get; private set; }

        /// <summary>
        /// Whether the user may change the base properties (name, numbers, periods) of a
        /// catalogue record. A company-type install may; on a ship a record that came from the
        /// company or went to it keeps them, unless the user is the ship's administrator.
        /// </summary>
        public bool IsEntityBaseProperties_modifiable(PMS_IChangingEntityExpansion entity)
        {
            if (AppManager.CommonInfo.Module_IsTypeCompany || entity == null)
                return true;
            return !entity.HasBeenExportedOrImported || IsSuperUser;
        }
    }
}
