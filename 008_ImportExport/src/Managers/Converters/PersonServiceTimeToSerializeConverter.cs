/*
 * Exports person service periods into the package's add and modify lists, which
 * PersonServiceTimeFromSerializeConverter reads.
 */
using System.Collections.Generic;
using DBServices;
using DBServices.UsualEntity;
using ImportExport.Managers.Initialization;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
	public class PersonServiceTimeToSerializeConverter : ManagedByShipEntityToSerializeConverter<PersonServiceTime, SerializablePersonServiceTime>, IToConverter
	{
		protected override List<SerializablePersonServiceTime> Package_ListForAdd 
		{ 
			get => Package.PersonServiceTimesToAdd;
			set => Package.PersonServiceTimesToAdd = value; 
		}

		protected override List<SerializablePersonServiceTime> Package_ListForEdit 
		{ 
			get => Package.PersonServiceTimesToModify;
			set => Package.PersonServiceTimesToModify = value; 
		}

		protected override void SetFields(SerializablePersonServiceTime serializableEntity, PersonServiceTime entity)
		{
			// The person travels only as its local id, which the import side resolves through
			// IdPersonOuter.
			serializableEntity.IdPersonOuter = entity.IdPerson;
			serializableEntity.DateFrom = entity.DateFrom;
			serializableEntity.DateTo = entity.DateTo;
		}

		/// <summary>
		/// Lists both the MRV and SMS projects, whereas the other converters here list only MRV.
		/// </summary>
		protected override ConverterSpecificity ConverterSpecificity { get => new ConverterSpecificity(false, true, true, new List<BaseLib.CommonProgrammInfo.ProjectName>() { BaseLib.CommonProgrammInfo.ProjectName.MRV, BaseLib.CommonProgrammInfo.ProjectName.SMS } ); }
    }
}
