/*
 * Exports emission source report rows, with both lists bound directly to the package fields that
 * the import converter reads.
 */
using System.Collections.Generic;
using DBServices;
using DBServices.EDM;
using DBServices.MRV;
using DBServices.UsualEntity;
using ImportExport.Managers.Export;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
	public class MRV_Report_EmissionSourceToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<MRV_Report_EmissionSource, SerializableMRV_Report_EmissionSource>, IToConverter
	{
		protected override List<SerializableMRV_Report_EmissionSource> Package_ListForAdd 
		{ 
			get => Package.MRV_Report_EmissionSourcesToAdd;
			set => Package.MRV_Report_EmissionSourcesToAdd = value; 
		}

		protected override List<SerializableMRV_Report_EmissionSource> Package_ListForEdit 		
		{ 
			get => Package.MRV_Report_EmissionSourcesToModify;
			set => Package.MRV_Report_EmissionSourcesToModify = value; 
		}

		protected override void SetFields(SerializableMRV_Report_EmissionSource serializableEntity, MRV_Report_EmissionSource entity)
		{
			// Any field added here must also be copied in
			// MRV_Report_EmissionSourceFromSerializeConverter.ImportAtShip, or it will travel
			// without being applied.
			serializableEntity.EmissionSource = entity.EmissionSource;
			serializableEntity.LevelOfUncert = entity.LevelOfUncert;
			serializableEntity.A = entity.A;
			serializableEntity.B = entity.B;
			serializableEntity.C = entity.C;
			serializableEntity.D = entity.D;
		}

		/// <summary>
		/// Uses the same flags as the fuel-type-ship converter (true, false, true), for the MRV
		/// project only.
		/// </summary>
		protected override ConverterSpecificity ConverterSpecificity { get => new ConverterSpecificity(true, false, true, new List<BaseLib.CommonProgrammInfo.ProjectName>() { BaseLib.CommonProgrammInfo.ProjectName.MRV } ); }
    }
}
