/*
 * Menu placement choices, and spare library tab kinds whose order matches FileLibTabsType.
 */
namespace PMSModule.Forms.SpareLibrary
{
    public enum MenuLocationType
    {
        Top,
        Side
    }

    public enum SpareLibTabsType
    {
        None,
        MaterialCatalogs,
        Templates,
        ShipCatalogs,
        NotAttached
    }
}
