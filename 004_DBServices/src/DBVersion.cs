/*
 * Internal enum with three values, SQLServer, LocalDB and Compact, numbered 0 to 2.
 */
namespace DBServices
{
    internal enum DBVersion
    { SQLServer, LocalDB, Compact }
}
