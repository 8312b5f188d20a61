/*
 * Read-only user identity contract, including an IsSuperUserOnShip flag.
 */
namespace BaseLib
{
    public interface AppUser
    {
        int Id { get; }
        string Name { get; }
        string Login { get; }
        string FullName { get; }
        bool IsSuperUserOnShip { get; }
    }
}
