/*
 * Ties one loader to one import package and its arguments so that callers can run import steps by
 * passing only the data set or the command list. Each public method forwards straight to the
 * loader: adding and saving pass the stored package, and removal passes both the arguments and the
 * package.
 */
using System.Collections.Generic;
using ILoaders = DBServices.EI.EntityLoaders.ILoaders;
using DBServices.UsualEntity;

namespace DBServices.EI.Import.Importers
{
    public class Importer<ChEntity> where ChEntity : IChangingEntity
    {
        private ILoaders.ILoader<ChEntity> _loader;

        private ILoaders.ILoader<ChEntity> _Loader
        {
            get { return _loader; }
            set { _loader = value; }
        }

        private ExportImportPackage _package;

        private ExportImportPackage _Package
        {
            get { return _package; }
            set { _package = value; }
        }
        private EIArgs _args;

        private EIArgs _Args
        {
            get { return _args; }
            set { _args = value; }
        }

        /// <summary>
        /// The constructor is internal, so instances are created within this assembly with the
        /// loader, package and arguments fixed for the importer's whole life.
        /// </summary>
        internal Importer(ILoaders.ILoader<ChEntity> loader, ExportImportPackage package, EIArgs args)
        {
            _Loader = loader;
            _Package = package;
            _Args = args;
        }

        public void AddByImport(ImportDataSet<ChEntity> dataSet)
        {
            _Loader.AddByImport(dataSet, _Package);
        }
        public void SaveByImport(ImportDataSet<ChEntity> dataSet)
        {
            _Loader.SaveByImport(dataSet, _Package);
        }
        public void ExecuteRemoveCommands(List<RemoveCommand> commands)
        {
            _Loader.ExecuteRemoveCommands(commands, _Args, _Package);
        }
    }
}
