/*
 * Extends the added-record import with the import of modified records and of remove commands.
 * ConvertModifed pages through ModifiedList the same way the added path does, but each record is
 * looked up in the database. The lookup result gets its change info merged, its fields overwritten
 * through ModifyFields, and the same required and optional checks before the page is saved. New
 * and modified entities both keep the sender's Id as IDOuter. When a subclass sets
 * UseChangeNotification, both kinds are marked with IsOldCopyNonEmpty. Remove commands go to a
 * RemoveCommandImporter.
 */
using DBServices;
using DBServices.EI.Import;
using DBServices.EI.Import.Importers;
using DBServices.UsualEntity;
using ImportExport.Managers.Import;
using ImportExport.Managers.Import.Paginators;
using ImportExport.SerializableEntities;
using System.Collections.Generic;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	public abstract class DualChangedEntityFromSerializeConverter<SerializeE, DbE> : ChangedEntityFromSerializeConverter<SerializeE, DbE>, IFromConverter
		where SerializeE : DualChanged
		where DbE : IChangingEntity
	{
		#region field

		private bool _UseChangeNotification;
		#endregion

		#region ctor

		protected DualChangedEntityFromSerializeConverter() { }
		public DualChangedEntityFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args)
		{
		}

		#endregion

		#region protected abstract
		protected abstract List<SerializeE> ModifiedList { get; }

		protected virtual void ModifyFields(SerializeE serializeEntity, DbE entity)
		{
			ImportBySide(serializeEntity, entity);
		}
		#endregion

		#region protected
		/// <summary>
		/// Off unless a subclass sets it; FormModifiedEntity and SetBaseFieldsInNewEntity read it.
		/// </summary>
		protected bool UseChangeNotification { get { return _UseChangeNotification; } set { _UseChangeNotification = value; } }
		#endregion
		#region another

		/// <summary>
		/// Rebinds the package, import manager and arguments the same way ConvertAdded does, then
		/// pages through the modified list.
		/// </summary>
		public void ConvertModifed(SerializablePackage package, ImportManager dbImportManager, ImportArgs args, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
		{
			Package = package;
			DbImportManager = dbImportManager;
			ImportArgs = args;
			ConvertModifed(eiPackage, stepStatistic);
		}
		public void ConvertModifed(ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
		{
			ConvertModifedByPages(ImportArgs.PageLength, eiPackage, stepStatistic);
		}

		private void ConvertModifedByPages(int number, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
		{
			StartActions_Modified();
			int actualNumber;
			// Shares GetSkipNumber and RefreshStatistic with the added path, so NumberProcessed
			// counts modified records in the statistic passed here.
			var skipNumberInList = GetSkipNumber(stepStatistic);
			var paginator = new ImportPaginator<SerializeE>(ModifiedList, skipNumberInList, number,
				GetPage_Modified, StartSkipActionsForModified);
			List<SerializeE> list;
			bool executed = false;

			while ((list = paginator.GetNext(out actualNumber)) != null)
			{
				var dbList = new List<DbE>();
				foreach (var item in list)
				{
					var dbEntity = FormModifiedEntityInListForModify(item);
					if (dbEntity != null)
						dbList.Add(dbEntity);
				}
				RefreshStatistic(actualNumber, eiPackage, stepStatistic);
				// Calls SaveByImport on existing entities, where the added path calls AddByImport.
				ImportModifiedPage(dbList);
				executed = true;
			}
			if (executed)
				AfterStepExecuted();
		}

		protected virtual DbE FormModifiedEntityInListForModify(SerializeE item)
		{
			return FormModifiedEntity(item);
		}

		protected virtual void ImportModifiedPage(List<DbE> list)
		{
			Importer<DbE> importer = DbImportManager.GetImporter<DbE>();
			importer.SaveByImport(new ImportDataSet<DbE>(list));
		}

		protected virtual void StartActions_Modified()
		{
		}

		protected virtual List<SerializeE> GetPage_Modified(
			int skipNumber, int number, out int actualNumberInPage)
		{

			return GetPage(skipNumber, number, out actualNumberInPage, ModifiedList);
		}

		protected virtual void StartSkipActionsForModified(List<SerializeE> list, int skipNumber)
		{ }

		protected DbE FormModifiedEntity(SerializeE serializeEntity)
		{
			return FormModifiedEntity(serializeEntity, default(DbE), false);
		}

		protected DbE FormModifiedEntity(SerializeE serializeEntity, DbE parent)
		{
			return FormModifiedEntity(serializeEntity, parent, parent != null);
		}

		protected DbE FormModifiedEntity(SerializeE serializeEntity, bool withParent)
		{
			return FormModifiedEntity(serializeEntity, default(DbE), withParent);
		}

		private DbE FormModifiedEntity(SerializeE serializeEntity, DbE parent, bool hasParent)
		{
			var idOuter = serializeEntity.IdOuter;
			var id = serializeEntity.Id;
			// The record's IdOuter holds the sender's own Id and its Id holds the sender's
			// IDOuter, as DualChangedEntityToSerializeConverter.SetBaseFields sets them; both are
			// passed to the lookup. A record with no matching entity is dropped.
			var dbEntity = DbImportManager.GetByIdOrIDOuter<DbE>(idOuter, id, true);
			if (dbEntity == null)
				return default(DbE);
			// An existing IDOuter is kept; only an empty one is filled from the record.
			if (!dbEntity.IDOuter.HasValue)
				dbEntity.IDOuter = idOuter;
			ChangeInfoManager.ModifyChangeInfo(serializeEntity.ChangeInfo, dbEntity.ChangeInfo, ImportArgs.Date, ImportArgs.PackageId);
			FormSpecialChangeInfosForModify(serializeEntity, dbEntity);
			if (UseChangeNotification)
				dbEntity.ChangeInfo.IsOldCopyNonEmpty = true;
			// Fields are overwritten before the required checks, so a failing check drops the
			// record after ModifyFields has already changed the loaded entity.
			ModifyFields(serializeEntity, dbEntity);
			if (!CheckRequiredComplexProperty(serializeEntity, dbEntity))
				return default(DbE);

			if (!CheckRequiredComplexProperty(serializeEntity, parent, dbEntity))
				return default(DbE);
			if (!CheckRequiredComplexProperty(serializeEntity, dbEntity, hasParent))
				return default(DbE);
			// Uses the same non-short-circuit | as the added path, but here the parent check runs
			// first; all three checks still run.
			bool wasChanged = CheckAndSetOptionalComplexProperty(serializeEntity, parent, dbEntity)
							| CheckAndSetOptionalComplexProperty(serializeEntity, dbEntity)
							| CheckAndSetOptionalComplexProperty(serializeEntity, dbEntity, hasParent);
			if (wasChanged)
				SetWasChangedByImport(serializeEntity.ChangeInfo, dbEntity.ChangeInfo, ImportArgs.Date);

			// Unlike the added path, there is no additional-actions hook; the loaded entity itself
			// is returned.
			return dbEntity;
		}

		protected virtual void FormSpecialChangeInfosForModify(SerializeE serializeEntity, DbE entity)
		{
		}

		/// <summary>
		/// Runs from BaseFormAddedEntity after the change info is formed. A new entity therefore
		/// stores the same IdOuter value that FormModifiedEntity later passes as idOuter for this
		/// record.
		/// </summary>
		protected override void SetBaseFieldsInNewEntity(SerializeE serializeEntity, DbE entity)
		{
			entity.IDOuter = serializeEntity.IdOuter;
			if (UseChangeNotification)
				entity.ChangeInfo.IsOldCopyNonEmpty = true;
		}
		#endregion

		#region also

		/// <summary>
		/// Paging, statistics and command forming are left to RemoveCommandImporter. This overload
		/// rebinds only DbImportManager, not the package or the arguments.
		/// </summary>
		public void ImportRemoveCommands(ImportManager dbImportManager, int skipNumberInCurrentList, int number,
			ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic,
			FormCommand FormCommandMethod, List<SerializableCommand> list)
		{
			DbImportManager = dbImportManager;
			ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, FormCommandMethod, list);
		}
		public void ImportRemoveCommands(int skipNumberInCurrentList, int number,
			ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic,
			FormCommand FormCommandMethod, List<SerializableCommand> list)
		{
			RemoveCommandImporter<DbE> importer = new RemoveCommandImporter<DbE>(DbImportManager, list);
			importer.Import(skipNumberInCurrentList, number,
				eiPackage, stepStatistic, FormCommandMethod);
		}
		#endregion
	}
}
