/*
 * Marker interface that adds no members to ICommonAppSettings.
 */
namespace BaseLib.Project_features
{
    public interface ICommonSolbeniaSettings : ICommonAppSettings
    {
    }
}
