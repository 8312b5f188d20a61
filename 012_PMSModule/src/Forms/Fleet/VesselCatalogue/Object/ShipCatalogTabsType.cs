/*
 * Ship catalog tab kinds, with None first as in the other tab enums.
 */
namespace PMSModule.Forms.Fleet.VesselCatalogue.Object
{
    public enum ShipCatalogTabsType
    {
        None,
        Jobs,
        Spares,
        Files,
        Malfunctions
    }
}
