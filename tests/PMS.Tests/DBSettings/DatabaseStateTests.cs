/*
 * Checks how DBUpdatedState.CheckDBState judges the module, program version and update status
 * stored in a database against the running program's info. A local helper builds one state per
 * case and compares it with a Ship program at 2.2.0.
 */
using BaseLib;
using DBServices;
using DBSettings.Services;
using Xunit;
using TypeModule = BaseLib.CommonProgrammInfo.TypeModule;

namespace PMS.Tests.DBSettings
{
    public class DatabaseStateTests
    {
        [Fact]
        public void TheDatabaseIsCheckedByItsModuleItsProgramVersionAndABrokenUpdate()
        {
            var program = new CommonProgrammInfo() { Module = TypeModule.Ship, Version = new ProgramVersion(2, 2, 0) };
            // Each case differs from the program in one respect. A database stamped 2.3.0 with a
            // failed update is reported as the program being too old, so the version check is
            // expected to win over the failed-update one. A null module and status with 2.1.9 mean
            // the database needs updating.
            DBStates Check(TypeModule? module, ProgramVersion version, bool? updateEnded) =>
                new DBUpdatedState() { ProgramModule = module, ProgramVersion = version, DBUpdatesProgramWorkStatus = updateEnded }.CheckDBState(program);

            Assert.Equal(DBStates.DBNotForThisProgModule, Check(TypeModule.Company, new ProgramVersion(2, 2, 0), true));
            Assert.Equal(DBStates.ProgVersionOldForDB, Check(TypeModule.Ship, new ProgramVersion(2, 3, 0), false));
            Assert.Equal(DBStates.DBUpdateFailed, Check(TypeModule.Ship, new ProgramVersion(2, 2, 0), false));
            Assert.Equal(DBStates.DBVersionOldForProg, Check(null, new ProgramVersion(2, 1, 9), null));
            Assert.Equal(DBStates.DBVersionActual, Check(TypeModule.Ship, new ProgramVersion(2, 2, 0), true));
        }
    }
}
