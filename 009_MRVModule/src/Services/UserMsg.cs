/*
 * Points the shared user-message manager at this module's Properties.Resources strings, building a
 * new ResourceManager on every read.
 */
using UIMessager.Services;
using UIMessager.Services.UserMsgManager;

namespace MRVModule.Services
{
    class UserMsg: UserMsgManager
    {
        protected override System.Resources.ResourceManager ResCurrentModule
        {
            get
            {
                return new System.Resources.ResourceManager("MRVModule.Properties.Resources", typeof(MainWindow).Assembly);
            }
        }
    }
}
