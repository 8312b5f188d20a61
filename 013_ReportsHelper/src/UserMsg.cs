/*
 * Points the base message manager at this assembly's Properties.Resources strings, creating a new
 * ResourceManager on each read.
 */
using System.Resources;

namespace ReportsHelper
{
    class UserMsg : UIMessager.Services.UserMsgManager.UserMsgManager
    {
        protected override ResourceManager ResCurrentModule
        {
            get { return new System.Resources.ResourceManager("ReportsHelper.Properties.Resources", typeof(UserMsg).Assembly); }
        }
    }
}
