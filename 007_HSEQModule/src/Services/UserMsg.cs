/*
 * Gives the shared message manager this module's resource strings for the text it shows.
 */
using System.Resources;
using UIMessager.Services.UserMsgManager;

namespace HSEQModule.Services
{
    class UserMsg : UserMsgManager
    {
        protected override ResourceManager ResCurrentModule
        {
            get { return Properties.Resources.ResourceManager; }
        }
    }
}
