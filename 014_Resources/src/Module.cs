using System.Resources;
using Resources.StyleSettings;

namespace Resources
{
    public static class Module
    {
        public static ResourceManager ResManager { get { return _resManager; } }
        public static StyleSettings.StyleSettings StyleSettings = new StyleSettings.StyleSettings();
        /// <summary>
        /// The resources are looked up in this assembly, under the name
        /// Resources.Properties.Resources.
        /// </summary>
        private static ResourceManager _resManager = new ResourceManager("Resources.Properties.Resources", typeof(Module).Assembly);

    }

}
