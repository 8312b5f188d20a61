/*
 * Points the inherited message manager at this module's Resources table; each read of
 * ResCurrentModule builds a new ResourceManager from the assembly that contains MainWindow.
 */
using System.Resources;
using UIMessager.Services;
using UIMessager.Services.UserMsgManager;

namespace DMSModule.Services
{
  internal class UserMsg : UserMsgManager
  {
    protected override ResourceManager ResCurrentModule
    {
      get { return new ResourceManager("DMSModule.Properties.Resources", typeof(MainWindow).Assembly); }
    }
  }
}
