/*
 * Copies the demo flag once, in the constructor, so later changes to CommonInfo are not reflected.
 */
namespace BaseApplicationClasses.ViewModels
{
    public class DemoInfoViewModel
    {
        public bool IsDemo { get; private set; }

        public DemoInfoViewModel()
        {
            IsDemo = BaseLib.AppManager.CommonInfo.IsDemo;
        }
    }
}
