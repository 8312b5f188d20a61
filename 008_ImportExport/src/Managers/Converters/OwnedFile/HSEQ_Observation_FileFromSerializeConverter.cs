/*
 * Import converter for HSEQ observation files: it creates blank HSEQ_ObservationFileInfo entities
 * for the owner-file base to fill, tagged HSEQ_ObservationFile, with change notification enabled.
 */
using DBServices;
using DBServices.HSEQ;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters.OwnedFile
{
	public class HSEQ_Observation_FileFromSerializeConverter : Converters.OwnerFileEntityFromSerializeConverter<HSEQ_ObservationFileInfo, HSEQ_Observation>
	{
		public HSEQ_Observation_FileFromSerializeConverter()
		{
			UseChangeNotification = true;
		}
		

		protected override HSEQ_ObservationFileInfo CreateDbEntity()
		{
			return new HSEQ_ObservationFileInfo();
		}

		public override FileTypeVariants OwnerType { get { return FileTypeVariants.HSEQ_ObservationFile; } }
	}
}
