/*
 * Exposes only a package's size, as a read-only int.
 */
namespace ImportExport.UI
{
    public interface I_UI_LoadingPackage
    {
        int Size { get; }
    }
}
