/*
 * Export side for entities changed on both sides. Each loaded batch is serialized and split by
 * IsAdding into the package's add and edit lists. Id and IdOuter are swapped so the receiver sees
 * its own ids.
 */
using DBServices;
using ImportExport.SerializableEntities;
using System.Collections.Generic;
using DBServices.EI.Export;

namespace ImportExport.Managers.Converters
{
	public abstract class DualChangedEntityToSerializeConverter<DbE, SerializeE> : ChangedEntityToSerializeConverter<DbE, SerializeE>, IToConverter
		where DbE : IChangingEntity
		where SerializeE : DualChanged, new()
	{
		#region ctor

		protected DualChangedEntityToSerializeConverter() { }
		public DualChangedEntityToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package)
		{
		}
		#endregion

		#region abstract

		protected abstract List<SerializeE> Package_ListForEdit { get; set; }

		public virtual int GetCount_Edit(SerializablePackage package)
		{
			Package = package;
			return Package_ListForEdit == null ? 0 : Package_ListForEdit.Count;
		}

		public virtual void CreateEditedList(SerializablePackage package)
		{
			Package = package;
			Package_ListForEdit = new List<SerializeE>();
		}
		#endregion

		#region virtual

		protected virtual void MoveModifyEntityLists(List<SerializeE> listForEdit)
		{
			if (listForEdit != null && listForEdit.Count > 0)
			{
				// The first non-empty batch becomes the package list itself and later batches are
				// appended; empty batches change nothing.
				if (Package_ListForEdit == null)
					Package_ListForEdit = listForEdit;
				else
					Package_ListForEdit.AddRange(listForEdit);
			}
		}

		protected override void SetBaseFields(SerializeE serializableEntity, DbE entity)
		{
			base.SetBaseFields(serializableEntity, entity);
			// Example: an entity with Id 10 and IDOuter 55 is sent as Id 55 and IdOuter 10, and
			// the receiver stores 10 as its IDOuter.
			serializableEntity.Id = entity.IDOuter;
			serializableEntity.IdOuter = entity.Id;
		}

		#endregion

		#region another
		protected override void ConvertAndProcessEntity(List<DbE> entitiesForExport)
		{
			var listEntAddForPackage = new List<SerializeE>();
			var listEntForEditPackage = new List<SerializeE>();
			if (entitiesForExport != null)
			{
				foreach (var entity in entitiesForExport)
				{
					var serializeEntity = FormSerializeEntity(entity);

					// The default SetIsAdded sets IsAdding only when the entity has neither a last
					// import date nor a last export date.
					if (serializeEntity.ChangeInfo.IsAdding)
						listEntAddForPackage.Add(serializeEntity);
					else
						listEntForEditPackage.Add(serializeEntity);
				}
			}
			MoveAddedEntityLists(listEntAddForPackage);
			MoveModifyEntityLists(listEntForEditPackage);
		}
		#endregion
	}
}
