/*
 * Three modes, Manual, Notification and Auto, numbered 0 to 2.
 */
namespace ImportExport.UI
{
    public enum DataChangeMode 
    { 
        Manual,
        Notification,
        Auto
    }
}
