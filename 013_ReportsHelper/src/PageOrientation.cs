/*
 * The two page orientations a report can use.
 */
namespace ReportsHelper
{
    public enum PageOrientation
    {
        Vertical,
        Horizontal
    }
}
