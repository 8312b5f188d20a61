/*
 * Imports person service periods from the package's added and modified lists. The person reference
 * is resolved only for new records, and ImportAtCompany copies the two dates.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices;
using DBServices.UsualEntity;
using ImportExport.Managers.Export;
using ImportExport.SerializableEntities;
using UIMessager;

namespace ImportExport.Managers.Converters
{
    public class PersonServiceTimeFromSerializeConverter : ManagedByShipEntityFromSerializeConverter<SerializablePersonServiceTime, PersonServiceTime>, IFromConverter
    {
		protected override List<SerializablePersonServiceTime> AddedList 
			=> Package.PersonServiceTimesToAdd.ToList();

		protected override List<SerializablePersonServiceTime> ModifiedList 
			=> Package.PersonServiceTimesToModify.ToList();

		protected override PersonServiceTime CreateDbEntity() 
			=> new PersonServiceTime();

		protected override bool CheckRequiredComplexProperty(SerializablePersonServiceTime serializeEntity, PersonServiceTime entity)
		{
			// Modified records keep their current person and return true.
			if (serializeEntity.ChangeInfo.IsAdding)
			{
				// The person is found from the sender's local id only. A stored IdPerson of 0
				// counts as unset, and a true helper result fails the record.
				ComplexFieldHelper cfh = new ComplexFieldHelper(DbImportManager);

				{ int? _var = entity.IdPerson; int? id = (_var != 0) ? _var : null; bool isChanged; if (cfh.CheckComplexField<Person>(ref id, out isChanged, null, serializeEntity.IdPersonOuter)) { return false; } else if (isChanged) { entity.IdPerson = id.Value; } }
			}
			return true;
		}

		protected override void ImportAtCompany(SerializablePersonServiceTime serializeEntity, PersonServiceTime entity)
		{
			entity.DateFrom = serializeEntity.DateFrom;
			entity.DateTo = serializeEntity.DateTo;
        }
	}
}
