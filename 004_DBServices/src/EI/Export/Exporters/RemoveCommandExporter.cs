/*
 * Collects the removal commands recorded within the current package window and turns them into
 * RemoveCommand objects, either for every ship or for the one in the arguments. Every query starts
 * from getForExportWithCommonReference, which applies the date window, and the ship filter is
 * added on top only for ship export. Each Is...Existed method applies the same filters as its Get
 * counterpart but only asks Any(), so both agree on whether anything would be exported.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.UsualEntity;
using DBServices.EDM;

namespace DBServices.EI.Export.Exporters
{
    internal class RemoveCommandExporter
    {
        EIArgs _Args;
        public RemoveCommandExporter(EIArgs args)
        {
            _Args = args;
        }
        #region Команды для списков удаленных
        internal List<RemoveCommand> GetForExportToShip()
        {
            List<RemoveCommand> resList = new List<RemoveCommand>();
            // The commands are copied into the list inside the using block because the query only
            // runs when enumerated, and the context is disposed after the block.
            using (C_Context context = C_Entity.CreateCurrentContext())
            {
                IQueryable<C_RemoveCommand> removeCommands = getForExportWithCommonReference(context);
                if (_Args.IdShip.HasValue)
                    removeCommands = removeCommands.Where(item => item.IdShip == _Args.IdShip.Value);
                foreach (C_RemoveCommand docRemoveComm in removeCommands)
                    resList.Add(new RemoveCommand(docRemoveComm));
            }
            return resList;
        }


        internal bool IsRemoveCommandsForExportToShipExisted()
        {
            using (C_Context context = C_Entity.CreateCurrentContext())
            {
                IQueryable<C_RemoveCommand> removeCommands = getForExportWithCommonReference(context);
                if (_Args.IdShip.HasValue)
                    removeCommands = removeCommands.Where(item => item.IdShip == _Args.IdShip.Value);
                return removeCommands.Any();
            }
        }

        /// <summary>
        /// Company export never looks at _Args.IdShip, so commands for all ships are returned.
        /// </summary>
        internal List<RemoveCommand> GetForExportToCompany()
        {
            List<RemoveCommand> resList = new List<RemoveCommand>();
            using (C_Context context = C_Entity.CreateCurrentContext())
            {
                IQueryable<C_RemoveCommand> removeCommands = getForExportWithCommonReference(context);
                foreach (C_RemoveCommand docRemoveComm in removeCommands)
                    resList.Add(new RemoveCommand(docRemoveComm));
            }
            return resList;
        }

        internal bool IsRemoveCommandsForExportToCompanyExisted()
        {
            using (C_Context context = C_Entity.CreateCurrentContext())
            {
                IQueryable<C_RemoveCommand> removeCommands = getForExportWithCommonReference(context);
                return removeCommands.Any();
            }
        }

        private IQueryable<C_RemoveCommand> getForExportWithCommonReference(C_Context context)
        {
            IQueryable<C_RemoveCommand> removeCommands = context.C_RemoveCommands;
            // The upper bound is strict, so a command dated exactly at CurrentPackageDate is left
            // for a later package.
            removeCommands = removeCommands.Where(item => item.CommandDate < _Args.CurrentPackageDate);
            // With no previous package every command before the current date is taken; otherwise
            // the lower bound is also strict, so a command dated exactly at LastPackageDate is
            // excluded.
            if (_Args.LastPackageDate != null)
                removeCommands = removeCommands.Where(item => item.CommandDate > _Args.LastPackageDate.Value);
            return removeCommands;
        }
        #endregion
    }
}
