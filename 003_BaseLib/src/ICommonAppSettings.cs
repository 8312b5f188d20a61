/*
 * Settings contract exposing a PostfixFileName string.
 */
namespace BaseLib
{
    public interface ICommonAppSettings
    {
        string PostfixFileName { get; }
    }
}
