/*
 * Holds the package, import manager and arguments that the import converters share, and builds a
 * new database entity from a serialized record. BaseFormAddedEntity creates the entity and stamps
 * its change info from the import date, the package id and the record's change info. It then runs
 * the special change info, base field and field hooks in that order. By default the field step
 * goes to ImportBySide, which picks the company or ship hook according to the running module.
 */
using BaseLib;
using DBServices;
using DBServices.EI.Import;
using DBServices.EI.Import.Importers;
using DBServices.UsualEntity;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	public abstract class ChangedEntitySimpleFromSerializeConverter<SerializeE, DbE>
		where SerializeE : ChangedEnt
		where DbE : IChangingEntity
	{
		#region field

		/// <summary>
		/// These are set by the public constructor or rebound by each conversion call in a
		/// subclass, and every import step reads them from here.
		/// </summary>
		protected SerializablePackage Package;
		protected ImportManager DbImportManager;
		protected ImportArgs ImportArgs;
		#endregion

		#region ctor

		/// <summary>
		/// A converter made without a package gets it, the import manager and the arguments with
		/// each conversion.
		/// </summary>
		protected ChangedEntitySimpleFromSerializeConverter() { }
		public ChangedEntitySimpleFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
		{
			DbImportManager = dbImportManager;
			Package = package;
			ImportArgs = args;
		}
		#endregion

		#region methods

		#region abstract

		protected virtual void SetFieldsInNewEntity(SerializeE serializeEntity, DbE entity)
		{
			ImportBySide(serializeEntity, entity);
		}

		protected abstract DbE CreateDbEntity();

		#endregion

		#region virtual

		protected virtual void SetBaseFieldsInNewEntity(SerializeE serializeEntity, DbE entity)
		{ }

		protected virtual void FormSpecialChangeInfosForAdding(SerializeE serializeEntity, DbE newEntity)
		{
		}

		#endregion

		#region by side
		/// <summary>
		/// Takes from a record what this side receives: the company the fields the ship manages,
		/// the ship those the company manages.
		/// </summary>
		protected void ImportBySide(SerializeE serializeEntity, DbE entity)
		{
			// Only one of the two hooks runs per import, so a field that both sides receive has to
			// be set in both.
			if (AppManager.CommonInfo.Module_IsCompany)
				ImportAtCompany(serializeEntity, entity);
			else
				ImportAtShip(serializeEntity, entity);
		}

		protected virtual void ImportAtCompany(SerializeE serializeEntity, DbE entity)
		{ }

		protected virtual void ImportAtShip(SerializeE serializeEntity, DbE entity)
		{ }

		/// <summary>Признак импорта пакета восстановления</summary>
		protected bool IsRecovering { get { return Package != null && Package.IsRecoverPackage; } }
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

		/// <summary>
		/// Change info is formed before the field hooks run, so those hooks and the later checks
		/// work on an entity whose change info is already set.
		/// </summary>
		protected DbE BaseFormAddedEntity(SerializeE serializeEntity)
		{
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
