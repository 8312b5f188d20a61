using System.Resources;
using UIMessager.Services.UserMsgManager;

namespace PMSModule
{
    /// <summary>
    /// Message manager of the maintenance module: texts named by callers come from the module's
    /// resources.
    /// </summary>
    internal class UserMsg : UserMsgManager
    {
        protected override ResourceManager ResCurrentModule
        {
            get { return new ResourceManager("PMSModule.Properties.Resources", typeof(MainWindow).Assembly); }
        }
    }
}
