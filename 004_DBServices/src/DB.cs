/*
 * Describes one logical database: the constructor picks, from the DBType, which entity data models
 * it holds and whether it uses the compact connection path, and Initialize later resolves a
 * connection string through whichever static event applies, passes it to every model and registers
 * the instance with Module.Settings. Construction must come before Initialize, and ConnectionStr
 * stays null until Initialize runs.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;

using System.Xml.Serialization;

namespace DBServices
{
    public class DB
    {
        public DBType Type { get; private set; }
        public string LogicName { get; private set; }
        public string ConnectionStr { get; private set; }
        internal List<EDModel> EDMList { get; private set; }
        private bool IsCompact { get; set; }

        /// <summary>
        /// Static, so one subscriber set serves every DB instance; Initialize raises only one of
        /// the two, chosen by IsCompact.
        /// </summary>
        public static event GetConnectionFromDbNameHandler GetConnectionFromDbName;
        public static event GetConnectionCompactFromDbNameHandler GetConnectionCompactFromDbName;

        public delegate string GetConnectionFromDbNameHandler(string dbName);
        public delegate string GetConnectionCompactFromDbNameHandler(string dbName);

        public DB(DBType db, string logicName)
        {
            this.Type = db;
            this.LogicName = logicName;
            SetEDMList();
        }

        public void Initialize()
        {
            // Both handlers are copied to locals before the null checks so an unsubscribe between
            // the check and the call cannot leave a null delegate to invoke.
            var compactHandler = GetConnectionCompactFromDbName;
            var handler = GetConnectionFromDbName;
            ConnectionStr = (IsCompact ? (compactHandler != null ? compactHandler(LogicName) : null) : (handler != null ? handler(LogicName) : null)); //Возвращает Null, если контроллеры не задали какую либо строку инициализации соединения с БД
            foreach (var edm in EDMList)
                edm.Initialize(ConnectionStr, IsCompact);
            // Registration happens only after every model has received the connection string.
            Module.Settings.Register(this);
        }

        private void SetEDMList()
        {
            switch (Type)
            {
                case DBType.ShipManager:
                    EDMList = new List<EDModel>() { new EDModel(EDMType.MainEDM), new EDModel(EDMType.UsualEntity) };
                    break;
                case DBType.CrewHours:
                    EDMList = new List<EDModel>() { new EDModel(EDMType.MainEDM), new EDModel(EDMType.CrewHoursEDM), new EDModel(EDMType.UsualEntity) };
                    break;
                case DBType.ExportImportInfo:
                    EDMList = new List<EDModel>() { new EDModel(EDMType.ExportImportEDM) };
                    break;
                case DBType.InspectEditor:
                    EDMList = new List<EDModel>() { new EDModel(EDMType.InspectEditorEDM) };
                    IsCompact = true; 
                    break;
                // Any other DBType leaves EDMList null and IsCompact false.
                default:
                    break;
            }
        }

    }//DB
}//Ns
