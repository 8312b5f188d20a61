using System.Collections.Generic;
using static BaseLib.CommonProgrammInfo;
using DBServices;
using DBServices.HSEQ;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters.OwnedFile
{
	/// <summary>
	/// Exports observation attachments. The owner type here must equal the one on the import side
	/// (HSEQ_Observation_FileFromSerializeConverter), or the receiver cannot match the files.
	/// </summary>
	public class HSEQ_Observation_FileToSerializeConverter : Converters.OwnerFileEntityToSerializeConverter<HSEQ_ObservationFileInfo>
	{
		public HSEQ_Observation_FileToSerializeConverter()
		{
		}

		/// <summary>
		/// Runs only for the PMS project, both ways, like the inspection attachments.
		/// </summary>
		protected override ConverterSpecificity ConverterSpecificity { get { return new ConverterSpecificity(true, true, true, new List<ProjectName>() { ProjectName.PMS }); } }
		/// <summary>
		/// Stores the file records in the PMS file table under the HSEQ_ObservationFile owner type.
		/// </summary>
		protected override FileConverterSpecificity FileConverterSpecificity { get { return new FileConverterSpecificity(FileConverterSpecificity.FileTable.PMS, FileTypeVariants.HSEQ_ObservationFile); } }
	}
}
