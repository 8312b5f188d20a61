/*
 * Base for the export converters: it turns a database entity into a serialized record. It creates
 * the record, fills its change info, marks whether it counts as added, and copies the entity's own
 * fields. The ship name used for the change info is fixed at construction or supplied later.
 */
using BaseLib;
using DBServices;
using DBServices.EI.Export;
using DBServices.EI.Export.Exporters;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;
using Shared;

namespace ImportExport.Managers.Converters
{
	public abstract class ChangedEntitySimpleToSerializeConverter<DbE, SerializeE>
		where DbE : IChangingEntity
		where SerializeE : ChangedEnt, new()
	{
		#region fields

		protected ExportManager DBExportManager;
		protected SerializablePackage Package;
		protected string _ShipName;

		#endregion

		#region ctor

		/// <summary>
		/// A converter made without a package gets the export manager, the package and the ship
		/// with each Load.
		/// </summary>
		protected ChangedEntitySimpleToSerializeConverter() { }
		public ChangedEntitySimpleToSerializeConverter(ExportManager exportManager, SerializablePackage package)
		{
			DBExportManager = exportManager;
			Package = package;
			// Without an export manager the ship name stays null. Otherwise a ship module uses its
			// current ship, and the company loads the ship named by the export arguments.
			if (exportManager != null)
				_ShipName = AppManager.CommonInfo.Module_IsShip
								? Shared.Module.CurrentShip.Name
								: new Ship(exportManager.Args.IdShip.Value).Name;
		}

		#endregion

		#region methods

		#region abstarct

		protected abstract void SetFields(SerializeE serializableEntity, DbE entity);

		protected abstract void SetIsAdded(SerializeE serializableEntity, DbE entity);

		#endregion

		#region virtual

		protected virtual SerializeE CreateSerializeEntity()
		{
			return new SerializeE();
		}
		protected virtual void SetBaseFields(SerializeE serializableEntity, DbE entity)
		{
			serializableEntity.ChangeInfo = ChangeInfoManager.Get(entity, true, _ShipName);
		}
		#endregion

		#region another
		protected SerializeE FormSerializeEntity(DbE entity)
		{
			var serializableEntity = CreateSerializeEntity();
			SetBaseFields(serializableEntity, entity);
			// SetIsAdded runs after SetBaseFields because it writes into the ChangeInfo that
			// SetBaseFields has just assigned.
			SetIsAdded(serializableEntity, entity);
			SetFields(serializableEntity, entity);
			return serializableEntity;
		}
		#endregion

		#endregion
	}
}
