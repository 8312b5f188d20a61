/*
 * Export counterpart for HSEQ inspection files; the generic owner-file base does the work, and
 * this class supplies only its settings.
 */
using System.Collections.Generic;
using static BaseLib.CommonProgrammInfo;
using DBServices;
using DBServices.Files;
using DBServices.HSEQ;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters.OwnedFile
{
	public class HSEQ_Inspection_FileToSerializeConverter : Converters.OwnerFileEntityToSerializeConverter<HSEQ_InspectionFileInfo>
	{
		public HSEQ_Inspection_FileToSerializeConverter()
		{
		}

		/// <summary>
		/// Each read builds a new object with three flags set to true and a project list holding
		/// only PMS.
		/// </summary>
		protected override ConverterSpecificity ConverterSpecificity { get { return new ConverterSpecificity(true, true, true, new List<ProjectName>() { ProjectName.PMS }); } }
		/// <summary>
		/// Reads from the PMS file table under HSEQ_InspectionFile, the same category the import
		/// converter reports as OwnerType.
		/// </summary>
		protected override FileConverterSpecificity FileConverterSpecificity { get { return new FileConverterSpecificity(FileConverterSpecificity.FileTable.PMS, FileTypeVariants.HSEQ_InspectionFile); } }

	}
}
