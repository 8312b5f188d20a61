/*
 * Holds the import file converters that OwnedFileInitializer builds for one package, import
 * manager and set of arguments, and finds the one for a given file type or import step.
 */
using System;
using DBServices.EI.Import;
using System.Collections.Generic;
using ImportExport.Managers.Converters.OwnedFile;
using System.Linq;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;
using ImportExport.Managers.Initialization;
namespace ImportExport.Managers.OwnedFile
{
    public class OwnedFileHelperFrom
    {
        List<IFromFileConverter> FromFileConverters;

        public OwnedFileHelperFrom(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
        {
            FromFileConverters = OwnedFileInitializer.GetFromFileConverters(package, dbImportManager, args);
        }

        public IFromFileConverter GetFromFileConverter(FileTypeVariants type)
        {
            // SingleOrDefault returns null when no converter has the type and throws when more
            // than one does.
            return FromFileConverters.Where(i => (i.OwnerType == type)).SingleOrDefault();
        }

        public IFromFileConverter GetFromFileConverter_Added(ImportStepEnum step)
        {
            // The step is mapped to a file type through AddedStepToFileType; the modified variant
            // uses ModifiedStepToFileType in the same way.
            return GetFromFileConverter(OwnedFileInitializer.AddedStepToFileType[step].Type);
        }

        public IFromFileConverter GetFromFileConverter_Modified(ImportStepEnum step)
        {
            return GetFromFileConverter(OwnedFileInitializer.ModifiedStepToFileType[step].Type);
        }
    }
}
