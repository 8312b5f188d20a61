/*
 * Exports object counters and nests each one under its counter when that counter is being added in
 * the same package. Added and modified records are both held back in fields during conversion.
 * FinishActions runs after the last batch: it moves records that have such a parent into that
 * counter's ObjectCounters and writes the rest to the package lists.
 */
using System.Collections.Generic;
using DBServices.PMS;
using ImportExport.SerializableEntities;
using System.Linq;
using DBServices.EI.Export;

namespace ImportExport.Managers.Converters
{
	public class ObjectCounterToSerializeConverter : ManagedByTwoWithParentEntityToSerializeConverter<PMS_Object_Counter, SerializableObjectCounter>
	{
		#region fields

		List<SerializableObjectCounter> _modifiedSerializeEntities;
		#endregion

		#region ctor

		public ObjectCounterToSerializeConverter() { }

		public ObjectCounterToSerializeConverter(ExportManager exportManager, SerializablePackage package)
			: base(exportManager, package)
		{ }
		#endregion

		#region overriding methods

		protected override List<SerializableObjectCounter> Package_ListForAdd
		{
			get { return Package.ObjectCountersToAdd; }
			set { Package.ObjectCountersToAdd = value; }
		}

		protected override List<SerializableObjectCounter> Package_ListForEdit
		{
			get { return Package.ObjectCountersToModify; }
			set { Package.ObjectCountersToModify = value; }
		}

		protected override void SetFields(SerializableObjectCounter serializableEntity, PMS_Object_Counter entity)
		{
			// Each Outer field gets the local id and each plain id gets the related entity's
			// IDOuter, the same swap that SetBaseFields applies to the record itself.
			serializableEntity.IdObjectOuter = entity.IdObject;
			serializableEntity.IdObject = entity.Object.IDOuter;
			serializableEntity.IdCounterOuter = entity.IdCounter;
			// The counter link is optional; without it, IdCounter stays as the new record had it.
			if (entity.IdCounter != null)
				serializableEntity.IdCounter = entity.Counter.IDOuter;
			serializableEntity.IdCounterTypeOuter = entity.IdCounterType;
			serializableEntity.IdCounterType = entity.CounterType.IDOuter;
		}

		protected override void MoveModifyEntityLists(List<SerializableObjectCounter> listForEdit)
		{
			if (listForEdit != null && listForEdit.Count > 0)
			{
				if (_modifiedSerializeEntities == null)
					_modifiedSerializeEntities = listForEdit;
				else
					_modifiedSerializeEntities.AddRange(listForEdit);
			}
		}
		#endregion

		#region another
		protected override void FinishActions()
		{
			// Both lists are matched only against Package.CountersToAdd. Records with no counter,
			// or whose counter is not being added, stay at the top level, and these assignments
			// replace whatever the package lists held.
			Package_ListForAdd = GetObjCountersWithoutParent(_addedSerializeEntities, Package.CountersToAdd);
			Package_ListForEdit = GetObjCountersWithoutParent(_modifiedSerializeEntities, Package.CountersToAdd);
		}

		private static List<SerializableObjectCounter> GetObjCountersWithoutParent
			(
			List<SerializableObjectCounter> objCounters,
			List<SerializableCounter> countersToAdd
			)
		{
			var objcountersWithoutCounters = new List<SerializableObjectCounter>();
			if (objCounters == null || objCounters.Count() == 0)
				return objcountersWithoutCounters;
			foreach (var objCounter in objCounters)
			{
				// A counter matches when its IdOuter equals the record's IdCounterOuter, and the
				// first matching counter takes the record.
				var parentCounter = objCounter.IdCounterOuter.HasValue
									? countersToAdd.Where(counter =>
															counter.IdOuter == objCounter.IdCounterOuter).FirstOrDefault()
									: null;
				if (parentCounter != null)
					parentCounter.ObjectCounters.Add(objCounter);
				else
					objcountersWithoutCounters.Add(objCounter);
			}
			return objcountersWithoutCounters;
		}
		#endregion
	}

}
