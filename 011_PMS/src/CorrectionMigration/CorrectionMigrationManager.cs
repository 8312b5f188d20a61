/*
 * Returns a new list of correction migrations in the order they are added, which currently holds
 * only the version 1 correction.
 */
using DBSettings.Updating.Migration;
using System.Collections.Generic;

namespace PMS.CorrectionMigration
{
    static class CorrectionMigrationManager
    {
        public static List<CorrectionVersionMigration> GetAllMigrations()
        {
            List<CorrectionVersionMigration> migrations = new List<CorrectionVersionMigration>();
            migrations.Add(new CorrectionMigration_v1());
            return migrations;
        }
    }
}
