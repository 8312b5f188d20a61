/*
 * Identifies a package by its IMO string and package number, both read-only.
 */
namespace ImportExport.UI
{
    public interface I_UI_Package
    {
        string IMO { get; }
        int PackageNumber { get; }
    }
}
