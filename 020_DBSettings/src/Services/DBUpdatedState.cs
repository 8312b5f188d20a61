using System;
using System.Data.SqlClient;
using System.Linq;
using BaseLib;
using DBServices;

namespace DBSettings.Services
{
    /// <summary>
    /// The database's own record of its updating, the single row of [dbo].[CommonData]: which
    /// program module and program version last brought it up to date, its schema version, and the
    /// last data correction run on it (UpdatesPackageNum).
    /// </summary>
    public class DBUpdatedState : IDBUpdatedState
    {
        private int _Id;

        public DBStates DBState { get; private set; }
        public bool IsActualState { get { return DBState == DBStates.DBVersionActual; } }
        public CommonProgrammInfo.TypeModule? ProgramModule { get; set; }
        public ProgramVersion ProgramVersion { get; set; }
        public int DBVersion { get; set; }
        public int UpdatesPackageNum { get; set; }
        /// <summary>
        /// False from the start of an update until it ends well, so an update that broke off shows.
        /// </summary>
        public bool? DBUpdatesProgramWorkStatus { get; set; }
        public DateTime? DBUpdatesDate { get; set; }

        /// <summary>
        /// Reads the record from the saved database; null when the database holds none.
        /// </summary>
        internal static DBUpdatedState Load()
        {
            using (var connection = SQLServerManager.OpenConnection(true))
            using (var command = SQLServerManager.CreateCommand(connection,
                @"SELECT TOP(1) [Id], [DBVersion], [ProgramVersion_1], [ProgramVersion_2], [ProgramVersion_3],
                    [ProgramModule], [UpdatesPackageNum], [UpdatesProgramWorkStatus], [UpdatesDate]
                  FROM [dbo].[CommonData] ORDER BY [Id]"))
            using (var reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    return null;
                return new DBUpdatedState()
                {
                    _Id = reader.GetInt32(0),
                    DBVersion = reader.GetInt32(1),
                    ProgramVersion = new ProgramVersion(reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4)),
                    ProgramModule = reader.IsDBNull(5) ? (CommonProgrammInfo.TypeModule?)null : (CommonProgrammInfo.TypeModule)reader.GetInt32(5),
                    UpdatesPackageNum = reader.GetInt32(6),
                    DBUpdatesProgramWorkStatus = reader.IsDBNull(7) ? (bool?)null : reader.GetBoolean(7),
                    DBUpdatesDate = reader.IsDBNull(8) ? (DateTime?)null : reader.GetDateTime(8)
                };
            }
        }

        /// <summary>
        /// A database of another module is not for this program; one that a newer program
        /// updated is too new for it; one whose last update broke off needs that update again;
        /// one that an older program updated is behind it.
        /// </summary>
        public DBStates CheckDBState(CommonProgrammInfo programmInfo)
        {
            int versionOrder = new ProgramVersionComparer().Compare(ProgramVersion, programmInfo.Version);
            if (ProgramModule.HasValue && ProgramModule.Value != programmInfo.Module)
                DBState = DBStates.DBNotForThisProgModule;
            else if (versionOrder > 0)
                DBState = DBStates.ProgVersionOldForDB;
            else if (DBUpdatesProgramWorkStatus == false)
                DBState = DBStates.DBUpdateFailed;
            else if (versionOrder < 0)
                DBState = DBStates.DBVersionOldForProg;
            else
                DBState = DBStates.DBVersionActual;
            return DBState;
        }

        public bool Save()
        {
            var numbers = ProgramVersion.Numbers.ToList();
            try
            {
                using (var connection = SQLServerManager.OpenConnection(true))
                using (var command = SQLServerManager.CreateCommand(connection,
                    @"UPDATE [dbo].[CommonData] SET [DBVersion] = @DBVersion, [ProgramVersion_1] = @ProgramVersion_1,
                        [ProgramVersion_2] = @ProgramVersion_2, [ProgramVersion_3] = @ProgramVersion_3, [ProgramModule] = @ProgramModule,
                        [UpdatesPackageNum] = @UpdatesPackageNum, [UpdatesProgramWorkStatus] = @UpdatesProgramWorkStatus, [UpdatesDate] = @UpdatesDate
                      WHERE [Id] = @Id",
                    new SqlParameter("@DBVersion", DBVersion),
                    new SqlParameter("@ProgramVersion_1", numbers.ElementAtOrDefault(0)),
                    new SqlParameter("@ProgramVersion_2", numbers.ElementAtOrDefault(1)),
                    new SqlParameter("@ProgramVersion_3", numbers.ElementAtOrDefault(2)),
                    new SqlParameter("@ProgramModule", ProgramModule.HasValue ? (object)(int)ProgramModule.Value : DBNull.Value),
                    new SqlParameter("@UpdatesPackageNum", UpdatesPackageNum),
                    new SqlParameter("@UpdatesProgramWorkStatus", (object)DBUpdatesProgramWorkStatus ?? DBNull.Value),
                    new SqlParameter("@UpdatesDate", (object)DBUpdatesDate ?? DBNull.Value),
                    new SqlParameter("@Id", _Id)))
                    command.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in saving database updating state!");
                return false;
            }
        }
    }
}
