using System.Collections.Generic;
using System.Linq;

namespace DBServices
{
    /// <summary>
    /// The data layer's settings: the databases the program has opened (DB.Initialize registers
    /// each) and the connection of each entity model.
    /// </summary>
    public static class Module
    {
        private static readonly ModuleSettings _Settings = new ModuleSettings();

        public static ModuleSettings Settings { get { return _Settings; } }
    }

    public class ModuleSettings
    {
        private readonly List<DB> _DBList = new List<DB>();

        public IEnumerable<DB> DBList { get { return _DBList; } }

        /// <summary>
        /// A database opened again under the same logical name replaces the earlier one.
        /// </summary>
        internal void Register(DB db)
        {
            _DBList.RemoveAll(item => item.LogicName == db.LogicName && item.Type == db.Type);
            _DBList.Add(db);
        }

        /// <summary>
        /// The entity connection string of the model of this type in the most recently opened
        /// database that has it; null when no such database is open.
        /// </summary>
        internal string GetConnectionEDM(EDMType type)
        {
            EDModel edm = _DBList.AsEnumerable().Reverse()
                .Where(db => db.EDMList != null)
                .SelectMany(db => db.EDMList)
                .FirstOrDefault(item => item.Type == type);
            return edm != null ? edm.ConnectionStr : null;
        }
    }
}
