/*
 * Public enum of four cargo units: t, m3, t_DWT and Passengers.
 */
namespace DBServices
{
    public enum UnitOfCargoValue
    { t, m3, t_DWT, Passengers }
}
