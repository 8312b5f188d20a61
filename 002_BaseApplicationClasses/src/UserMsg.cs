using UIMessager.Services.UserMsgManager;

namespace BaseApplicationClasses
{
    /// <summary>
    /// Message manager for this library; its own messages come from its ResourcesMsg.
    /// </summary>
    class UserMsg : UserMsgManager
    {
        protected override System.Resources.ResourceManager ResCurrentModule
        {
            get { return Properties.ResourcesMsg.ResourceManager; }
        }
    }
}
