using System.Resources;

namespace UIMessager.Services.UserMsgManager
{
    /// <summary>
    /// The message manager for code that has no messages of its own: names are looked up in
    /// UIMessager's resources.
    /// </summary>
    public class UserMsg : UserMsgManager
    {
        protected override ResourceManager ResCurrentModule
        {
            get { return Properties.Resources.ResourceManager; }
        }
    }
}
