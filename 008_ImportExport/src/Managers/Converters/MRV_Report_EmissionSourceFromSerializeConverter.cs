/*
 * Imports emission source report rows from the package's added and modified lists, which
 * MRV_Report_EmissionSourceToSerializeConverter fills.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices;
using DBServices.EDM;
using DBServices.MRV;
using DBServices.UsualEntity;
using ImportExport.Managers.Export;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class MRV_Report_EmissionSourceFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableMRV_Report_EmissionSource, MRV_Report_EmissionSource>, IFromConverter
    {
		protected override List<SerializableMRV_Report_EmissionSource> AddedList 
			=> Package.MRV_Report_EmissionSourcesToAdd.ToList();

		protected override List<SerializableMRV_Report_EmissionSource> ModifiedList 
			=> Package.MRV_Report_EmissionSourcesToModify.ToList();

		protected override MRV_Report_EmissionSource CreateDbEntity() 
			=> new MRV_Report_EmissionSource();

		/// <summary>
		/// This empty override does not call the base AfterStepExecuted, so nothing runs after this
		/// converter's step.
		/// </summary>
		protected override void AfterStepExecuted()
		{

		}

		protected override void ImportAtShip(SerializableMRV_Report_EmissionSource serializeEntity, MRV_Report_EmissionSource entity)
		{
			// Copies the same six fields, in the same order, that the export side's SetFields
			// writes.
			entity.EmissionSource = serializeEntity.EmissionSource;
			entity.LevelOfUncert = serializeEntity.LevelOfUncert;
			entity.A = serializeEntity.A;
			entity.B = serializeEntity.B;
			entity.C = serializeEntity.C;
			entity.D = serializeEntity.D;
		}
	}
}
