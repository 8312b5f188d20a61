/*
 * Builds the set of database schema migrations that callers get from GetAllMigrations. Each call
 * creates a new list holding one new instance of every listed migration class, in the order of the
 * Add calls.
 */
namespace PMS.DBMigrations
{
    using System.Collections.Generic;
    using DBSettings.Updating.Migration;

    internal static class DBMigrationManager
    {
        public static List<DBVersionMigration> GetAllMigrations()
        {
            // A fresh list and fresh instances are made on every call, so a caller that reorders
            // or changes the list does not affect later calls.
            List<DBVersionMigration> dbMigrations = new List<DBVersionMigration>();

            // Only classes added here are returned, so a new migration class must also be appended
            // here. The entries run in increasing version order as named.
            dbMigrations.Add(new DBMigration_v09());
            dbMigrations.Add(new DBMigration_v10());
            dbMigrations.Add(new DBMigration_v11());
            dbMigrations.Add(new DBMigration_v12());
            dbMigrations.Add(new DBMigration_v14());
            dbMigrations.Add(new DBMigration_v15());
            dbMigrations.Add(new DBMigration_v16());
            dbMigrations.Add(new DBMigration_v17());
            dbMigrations.Add(new DBMigration_v18());
            dbMigrations.Add(new DBMigration_v19());
            dbMigrations.Add(new DBMigration_v20());
            dbMigrations.Add(new DBMigration_v21());
            dbMigrations.Add(new DBMigration_v22());
            dbMigrations.Add(new DBMigration_v23());
            dbMigrations.Add(new DBMigration_v24());
            dbMigrations.Add(new DBMigration_v25());
            dbMigrations.Add(new DBMigration_v26());
            dbMigrations.Add(new DBMigration_v27());
            dbMigrations.Add(new DBMigration_v28());
            dbMigrations.Add(new DBMigration_v29());
            dbMigrations.Add(new DBMigration_v30());

            return dbMigrations;
        }
    }
}
