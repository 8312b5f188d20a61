/*
 * When the module is the company type, this correction logs in as a system administrator, runs the
 * analyze-and-correct step for objects built by template, and then logs out. A missing
 * administrator or a false result throws an exception.
 */
using DBSettings.Updating.Migration;
using PMSModule;
using Shared.User;
using System;

namespace PMS.CorrectionMigration
{
    class CorrectionMigration_v1 : CorrectionVersionMigration
    {
        public override int CorrectionVersion { get { return 1; } }

        protected override void Up()
        {
            // For every other module type, Up returns without doing anything.
            if (BaseLib.AppManager.CommonInfo.Module_IsTypeCompany)
                AnalyzeAndCorrectObjectsForTemplate();
        }

        private void AnalyzeAndCorrectObjectsForTemplate()
        {
            UI_User user = UI_User.GetAnySystemAdministratorUserWithAccess();
            if (user == null)
                throw new Exception("Error in AnalyzeAndCorrectObjectsForTemplate: we need to get system administrator user to use analyze and correct mistakes function, but can't find him!");
            // The login has to come before AnalyzeAndCorrect so that the step runs in the
            // administrator's session.
            BaseLib.AppManager.UserLogin(user);

            bool result = PMSModule.Managers.ObjectByTemplateAnalyzeManager.AnalyzeAndCorrect();
            if (result == false)
                throw new Exception("Error in AnalyzeAndCorrectObjectsForTemplate!");

            BaseLib.AppManager.UserLogout();
        }
    }

}
