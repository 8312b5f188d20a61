 /*
  * Holds one registry entry for a file type. It keeps the import steps and step texts for
  * additions and edits, the export and import converters, and the entity and file types that
  * FileConverterManager searches by.
  */
 using ImportExport.Managers.Import;
using ImportExport.Managers.Initialization;
using DBServices.UsualEntity;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using DBServices.EI.Export;
using DBServices;

namespace ImportExport.Managers.Converters
{
    public class FileConverterInfo
    {
        public ImportStepEnum ImportStepEnum_Add;
        public ImportStepEnum ImportStepEnum_Edit;

        public string StepText_Add;
        public string StepText_Edit;

        public IToFileConverter ToConverter;
        public IFromFileConverter FromConverter;

        public EntityTypeVariant EntityType;
        public FileTypeVariants EntityFileType;

        public FileConverterInfo(ImportStepEnum importStepEnum_Add, ImportStepEnum importStepEnum_Edit, string stepText_Add, string stepText_Edit, IToFileConverter toConverter, IFromFileConverter fromConverter)
        {
            ImportStepEnum_Add = importStepEnum_Add;
            ImportStepEnum_Edit = importStepEnum_Edit;
            StepText_Add = stepText_Add;
            StepText_Edit = stepText_Edit;
            ToConverter = toConverter;
            FromConverter = fromConverter;
            // Both lookup keys come from the import converter, so fromConverter must not be null;
            // toConverter is stored without any check.
            EntityType = fromConverter.TypeOfEntity();
            EntityFileType = fromConverter.OwnerType;
        }
    }
}
