/*
 * Two package kinds, Export and Import, numbered 0 and 1.
 */
namespace ImportExport.PMS.Forms
{
    public enum PackageType
    { 
        Export,
        Import,
    }
}
