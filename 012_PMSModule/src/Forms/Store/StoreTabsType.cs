/*
 * Store tab kinds: None, then a search tab and a sections tab.
 */
namespace PMSModule.Forms.Store
{
    public enum StoreTabsType
    {
        None,
        Search,
        Sections
    }
}
