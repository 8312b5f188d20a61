/*
 * Checks the rights UserAccess works out from a user's flags and the install type. AccessOf builds
 * a new user with template management on and the given admin, catalogue and partition flags, and
 * switches the global install module only for the construction, restoring it in finally.
 */
using BaseLib;
using Shared;
using Shared.User;
using Xunit;
using TypeModule = BaseLib.CommonProgrammInfo.TypeModule;

namespace PMS.Tests.Shared
{
    public class UserAccessTests
    {
        static UserAccess AccessOf(TypeModule module, bool isAdmin, bool catalogueManager, bool allPartitions)
        {
            UI_User user = UI_User.CreateNewUserWithAccess();
            user.IsAdmin = isAdmin;
            user.PMSAccess.ShipCatalogueManage = catalogueManager;
            // Template management is on for every user built here, so each test shows where that
            // flag does or does not give template editing.
            user.PMSAccess.TemplatesManage = true;
            user.PMSAccess.AccessToAllPartitions = allPartitions;
            // The rights are worked out for the install at log in; the install is put back after.
            TypeModule installed = AppManager.CommonInfo.Module;
            AppManager.CommonInfo.Module = module;
            try { return new UserAccess(user); }
            finally { AppManager.CommonInfo.Module = installed; }
        }

        [Fact]
        public void AnAdministratorOfTheCompanyManagesEverythingInEveryDepartment()
        {
            UserAccess access = AccessOf(TypeModule.Company, true, false, true);
            Assert.True(access.IsUsers_managed && access.IsShipCatalogue_create && access.IsTemplateEditor_manage
                && access.IsFleetDirectories_manage && access.IsCompanyDirectoriesReq_manage && access.IsExportImport_available);
            // With access to all partitions, AvailableIDPartitions is null rather than a list.
            Assert.Null(access.AvailableIDPartitions);
        }

        [Fact]
        public void ACatalogueManagerOnAShipKeepsToTheCatalogueAndHisDepartments()
        {
            UserAccess access = AccessOf(TypeModule.Ship, false, true, false);
            Assert.True(access.IsShipCatalogue_create && access.Can_ManageInformationBooks && access.IsStore_manage);
            // Templates and fleet directories are the company's; users and exchange the administrator's.
            Assert.False(access.IsTemplateEditor_manage || access.IsFleetDirectories_manage || access.IsUsers_managed || access.IsExportImport_available);
            // Without access to all partitions and with no partitions given, the list is empty,
            // not null.
            Assert.Empty(access.AvailableIDPartitions);
        }

        [Fact]
        public void AUserWithoutRolesOnlyLooks()
        {
            // A fleet install with no admin or catalogue role and access to all partitions.
            UserAccess access = AccessOf(TypeModule.Fleet, false, false, true);
            Assert.False(access.IsShipCatalogue_create || access.IsInformationBooks_modifiable || access.IsStore_manage
                || access.IsUsers_managed || access.IsFleetDirectories_manage);
            // A template manager of a company-type install edits the templates all the same.
            Assert.True(access.IsTemplateEditor_manage);
        }
    }
}
