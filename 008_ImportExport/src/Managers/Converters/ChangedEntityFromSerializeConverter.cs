/*
 * Rebuilds database entities from the serialized records a package lists as added, and imports
 * them page by page. ConvertAdded binds the package, import manager and arguments, then
 * ConvertAddedByPages takes its resume point from the step statistic. It feeds AddedList to an
 * ImportPaginator that uses GetPage_Added as its page source, and turns each record into an entity
 * through FormAddedEntity. After each page it updates the statistic and hands the page to the
 * importer. FormAddedEntity builds the entity with BaseFormAddedEntity, drops it when a required
 * check fails, and records an import change when an optional check sets something.
 */
using BaseLib;
using DBServices;
using DBServices.EI.Import;
using DBServices.EI.Import.Importers;
using DBServices.UsualEntity;
using ImportExport.Managers.Import.Paginators;
using ImportExport.SerializableEntities;
using System.Collections.Generic;
using ImportExport.Managers.Import;
using ImportManager = DBServices.EI.Import.ImportManager;

#pragma warning disable 0168

namespace ImportExport.Managers.Converters
{
	public abstract class ChangedEntityFromSerializeConverter<SerializeE, DbE> : ChangedEntitySimpleFromSerializeConverter<SerializeE, DbE>
		where SerializeE : ChangedEnt
		where DbE : IChangingEntity
	{
		#region ctor

		protected ChangedEntityFromSerializeConverter() { }
		public ChangedEntityFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
			: base(package, dbImportManager, args)
		{ }
		#endregion

		#region methods

		#region public

		/// <summary>
		/// The page length comes from ImportArgs, so ImportArgs must already be set, either by the
		/// constructor or by the overload below.
		/// </summary>
		public void ConvertAdded(ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
		{
			ConvertAddedByPages(ImportArgs.PageLength, eiPackage, stepStatistic);
		}

		#endregion

		#region IFromConverter
		/// <summary>
		/// Overwrites the three fields the constructor would have set, so an instance made with the
		/// parameterless constructor works and one instance can be rebound for each package.
		/// </summary>
		public void ConvertAdded(SerializablePackage package, ImportManager dbImportManager, ImportArgs args, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
		{
			Package = package;
			DbImportManager = dbImportManager;
			ImportArgs = args;
			ConvertAdded(eiPackage, stepStatistic);
		}

		/// <summary>
		/// Builds a throwaway entity through CreateDbEntity only to read its EntityType.
		/// </summary>
		public EntityTypeVariant TypeOfEntity()
		{
			return CreateDbEntity().EntityType;
		}
		#endregion
		#region abstract

		protected abstract List<SerializeE> AddedList { get; }

		#endregion

		#region virtual

		#region for added

		private void ConvertAddedByPages(int number, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
		{
			StartActions_Added();
			// Resumes after the records a previous run counted: with NumberProcessed at 250, the
			// paginator is given 250 as the number to skip.
			var skipNumberInList = GetSkipNumber(stepStatistic);
			var paginator = new ImportPaginator<SerializeE>(AddedList, skipNumberInList, number,
				GetPage_Added, StartSkipActionsForAdded);

			List<SerializeE> list;
			int actualNumber;
			bool executed = false;
			// Loops until GetNext returns null. actualNumber is the size of the returned page,
			// which can exceed dbList's count when records are dropped.
			while ((list = paginator.GetNext(out actualNumber)) != null)
			{
				var dbList = new List<DbE>();
				foreach (var item in list)
				{
					var dbEntity = FormAddedEntityInListForAdding(item);
					// A record that fails a required check comes back as default and is left out
					// of the page, but it still counts as processed.
					if (dbEntity != null)
						dbList.Add(dbEntity);
				}
				// NumberProcessed already includes this page by the time ImportAdeddPage runs.
				RefreshStatistic(actualNumber, eiPackage, stepStatistic);
				ImportAdeddPage(dbList);
				executed = true;
			}
			// AfterStepExecuted runs only if at least one page came back, so an empty list or a
			// resume point past its end skips it.
			if (executed)
				AfterStepExecuted();
		}

		protected virtual int GetSkipNumber(ExportImportStepStatistic stepStatistic)
		{
			// A null NumberProcessed means nothing has been processed yet, so paging starts at the
			// first record.
			return stepStatistic.NumberProcessed == null ? 0 : stepStatistic.NumberProcessed.Value;
		}

		protected virtual DbE FormAddedEntityInListForAdding(SerializeE item)
		{
			return FormAddedEntity(item);
		}

		protected void RefreshStatistic(int actualNumberInPage, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
		{
			if (actualNumberInPage > 0)
			{
				// A null NumberProcessed counts as zero.
				stepStatistic.NumberProcessed = (stepStatistic.NumberProcessed ?? 0) + actualNumberInPage;
				eiPackage.ExecutedPercent = PackageStatistic.GetExecutedProcent(eiPackage);
			}
		}

		protected virtual void ImportAdeddPage(List<DbE> list)
		{
			Importer<DbE> importer = DbImportManager.GetImporter<DbE>();
			importer.AddByImport(new ImportDataSet<DbE>(list));
		}

		protected virtual void StartActions_Added()
		{
		}

		protected virtual List<SerializeE> GetPage_Added(
			int skipNumber, int number, out int actualNumberInPage)
		{
			return GetPage(skipNumber, number, out actualNumberInPage, AddedList);
		}

		/// <summary>
		/// Returns null once skipNumber reaches the end of the list; otherwise it clips the page to
		/// what remains. With 320 records, skip 250 and number 100, realMaxNumberInList is 70, so
		/// GetRange(250, 70) yields 70 records and actualNumberInPage is 70.
		/// </summary>
		protected List<SerializeE> GetPage(int skipNumber, int number, out int actualNumberInPage, List<SerializeE> list)
		{
			actualNumberInPage = 0;
			if (skipNumber >= list.Count)
				return null;
			var realMaxNumberInList = list.Count - skipNumber;
			if (realMaxNumberInList < number)
				number = realMaxNumberInList;
			var page = list.GetRange(skipNumber, number);
			if (page.Count == 0)
				return null;
			actualNumberInPage = page.Count;
			return page;
		}

		protected virtual void StartSkipActionsForAdded(
				List<SerializeE> list, int skipNumber)
		{ }

		protected DbE FormAddedEntity(SerializeE serializeEntity)
		{
			return FormAddedEntity(serializeEntity, default(DbE), false);
		}

		/// <summary>
		/// hasParent follows from whether a parent was passed; the bool overload below claims a
		/// parent without giving one.
		/// </summary>
		protected DbE FormAddedEntity(SerializeE serializeEntity, DbE parent)
		{
			return FormAddedEntity(serializeEntity, parent, parent != null);
		}

		protected DbE FormAddedEntity(SerializeE serializeEntity, bool hasParent)
		{
			return FormAddedEntity(serializeEntity, default(DbE), hasParent);
		}

		protected virtual void AfterStepExecuted()
		{ }

		protected virtual DbE FormAddedEntityAdditionalActions(SerializeE serializeEntity, DbE newEntity)
		{
			return newEntity;
		}

		protected virtual void SetWasChangedByImport(
			SerializableChangeInfo serializableChangeInfo,
			ChangeInfoRecord changeInfoRecord,
			System.DateTime dateTime)
		{ }
		#endregion

		#region for modified

		private DbE FormAddedEntity(SerializeE serializeEntity, DbE parent, bool hasParent)
		{
			var dbEntity = BaseFormAddedEntity(serializeEntity);

			// BaseFormAddedEntity has already filled the fields, so each check sees the complete
			// entity; the first failing required check drops the record.
			if (!CheckRequiredComplexProperty(serializeEntity, dbEntity))
				return default(DbE);

			if (!CheckRequiredComplexProperty(serializeEntity, parent, dbEntity))
				return default(DbE);
			if (!CheckRequiredComplexProperty(serializeEntity, dbEntity, hasParent))
				return default(DbE);

			// The non-short-circuit | runs all three optional checks even after one reports a
			// change; with || the later ones would not get to set their properties.
			bool wasChanged = CheckAndSetOptionalComplexProperty(serializeEntity, dbEntity)
							| CheckAndSetOptionalComplexProperty(serializeEntity, parent, dbEntity)
							| CheckAndSetOptionalComplexProperty(serializeEntity, dbEntity, hasParent);

			// By default every optional check returns false, so this is reached only when a
			// subclass overrides one of them.
			if (wasChanged)
				SetWasChangedByImport(serializeEntity.ChangeInfo, dbEntity.ChangeInfo, ImportArgs.Date);

			// Whatever this hook returns, even a different entity, is what the page imports.
			return FormAddedEntityAdditionalActions(serializeEntity, dbEntity);
		}

		protected virtual bool CheckAndSetOptionalComplexProperty(SerializeE serializeEntity, DbE checkedEntity)
		{
			var wasChanged = false;
			return wasChanged;
		}

		protected virtual bool CheckAndSetOptionalComplexProperty(SerializeE serializeEntity, DbE parent, DbE checkedEntity)
		{
			var wasChanged = false;
			return wasChanged;
		}
		protected virtual bool CheckAndSetOptionalComplexProperty(SerializeE serializeEntity, DbE checkedEntity, bool hasParent)
		{
			var wasChanged = false;
			return wasChanged;
		}

		protected virtual bool CheckRequiredComplexProperty(SerializeE serializeEntity, DbE checkedEntity)
		{
			return true;
		}

		protected virtual bool CheckRequiredComplexProperty(SerializeE serializeEntity, DbE parent, DbE checkedEntity)
		{
			return true;
		}

		protected virtual bool CheckRequiredComplexProperty(SerializeE serializeEntity, DbE checkedEntity, bool hasParent)
		{
			return true;
		}
		#endregion

		#endregion

		#endregion
	}
}

#pragma warning restore 0168
