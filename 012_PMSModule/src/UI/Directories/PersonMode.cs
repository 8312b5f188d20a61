/*
 * Three person modes, numbered 0, 1 and 2 in declaration order.
 */
namespace PMSModule.UI.Directories
{
    public enum PersonMode
    {
        CompanyOfficers = 0,
        CompanyFleetResponsibles,
        ShipFleetResponsibles
    }
}
