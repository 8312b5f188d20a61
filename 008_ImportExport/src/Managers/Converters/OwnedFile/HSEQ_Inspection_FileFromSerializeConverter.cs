/*
 * Import converter for HSEQ inspection files: it supplies blank HSEQ_InspectionFileInfo entities
 * for the owner-file base to fill and tags them with the HSEQ_InspectionFile category.
 */
using DBServices;
using DBServices.HSEQ;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters.OwnedFile
{
	public class HSEQ_Inspection_FileFromSerializeConverter : Converters.OwnerFileEntityFromSerializeConverter<HSEQ_InspectionFileInfo, HSEQ_Inspection>
	{
		public HSEQ_Inspection_FileFromSerializeConverter()
		{
			UseChangeNotification = true;
		}
		

		protected override HSEQ_InspectionFileInfo CreateDbEntity()
		{
			return new HSEQ_InspectionFileInfo();
		}

		public override FileTypeVariants OwnerType { get { return FileTypeVariants.HSEQ_InspectionFile; } }
	}
}
