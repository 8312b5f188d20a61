using BaseLib;
using DBServices;
using DBServices.EI.Import;
using DBServices.EI.Import.Importers;
using DBServices.UsualEntity;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
	/// <summary>
	/// Base for building new database entities from package entries during import.
	/// </summary>
	public abstract class ChangedEntitySimpleFromSerializeConverter<SerializeE, DbE>
		where SerializeE : ChangedEnt
		where DbE : IChangingEntity
	{
		#region field

		protected SerializablePackage Package;
		protected ImportManager DbImportManager;
		protected ImportArgs ImportArgs;
		#endregion

		#region ctor

		public ChangedEntitySimpleFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
		{
			DbImportManager = dbImportManager;
			Package = package;
			ImportArgs = args;
		}
		#endregion

		#region methods

		#region abstract

		protected abstract void SetFieldsInNewEntity(SerializeE serializeEntity, DbE entity);

		protected abstract DbE CreateDbEntity();

		#endregion

		#region virtual

		protected virtual void SetBaseFieldsInNewEntity(SerializeE serializeEntity, DbE entity)
		{ }

		protected virtual void FormSpecialChangeInfosForAdding(SerializeE serializeEntity, DbE newEntity)
		{
		}

		#endregion

		#region another
		private void FormChangeInfoForAdding(SerializeE serializeEntity, DbE newEntity)
		{
			ChangeInfoManager.SetChangeInfoForNewEntity(
				newEntity,
				ImportArgs.Date,
				ImportArgs.PackageId,
				serializeEntity.ChangeInfo);
		}

		protected DbE BaseFormAddedEntity(SerializeE serializeEntity)
		{
			// Change info is set before the fields so that subclass setters can rely on it.
			var newEntity = CreateDbEntity();
			FormChangeInfoForAdding(serializeEntity, newEntity);
			FormSpecialChangeInfosForAdding(serializeEntity, newEntity);
			SetBaseFieldsInNewEntity(serializeEntity, newEntity);
			SetFieldsInNewEntity(serializeEntity, newEntity);
			return newEntity;
		}
		#endregion


		#endregion
	}
}
