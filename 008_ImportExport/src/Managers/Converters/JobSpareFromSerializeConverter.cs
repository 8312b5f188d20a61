/*
 * Applies job-spare links from an import package to the database, both as new rows and as edits.
 * New rows get only RequiredNumber copied, and their spare and job ids are resolved in
 * CheckRequiredComplexProperty. When a reference fails, that method queues a remove command and
 * rejects the row. Edits record the previous state in OldCopy and change RequiredNumber only when
 * the old copy reports a difference. The company path for untemplated super-user edits reuses the
 * ship logic.
 */
using System.Collections.Generic;

using DBServices;
using DBServices.PMS;
using DBServices.EI.Import;

using ImportExport.Managers.Converters;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	public class JobSpareFromSerializeConverter : ManagedByTwoWithParentEntityFromSerializeConverter<SerializableJobSpare, PMS_Job_Spare>
	{
		public JobSpareFromSerializeConverter() { }

		public JobSpareFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
			: base(package, dbImportManager, args) { }

		#region Overrides
		protected override List<SerializableJobSpare> AddedList
		{
			get { return Package.JobSparesToAdd; }
		}

		protected override List<SerializableJobSpare> ModifiedList
		{
			get { return Package.JobSparesToModify; }
		}

		protected override void SetFieldsInNewEntity(SerializableJobSpare serializeEntity, PMS_Job_Spare entity)
		{
			entity.RequiredNumber = serializeEntity.RequiredNumber;
		}

		protected override PMS_Job_Spare CreateDbEntity()
		{
			return new PMS_Job_Spare();
		}

		protected override void FormCopy(SerializableJobSpare serializeEntity, PMS_Job_Spare modifiedEntity)
		{
			// OldCopy is emptied first, so the flag reflects only what SetCopyFields records for
			// this import, which is driven by IsUseTemplate.
			modifiedEntity.OldCopy.Clear();
			modifiedEntity.ChangeInfo.IsOldCopyNonEmpty = SetCopyFields(serializeEntity, modifiedEntity, modifiedEntity.IsUseTemplate);
		}

		protected override bool SetFieldsOnEditingByImportInShip(SerializableJobSpare serializeEntity, PMS_Job_Spare objSpare)
		{
			// The cast expects OldCopy to hold a PMS_RefSpare_OldCopy and throws otherwise.
			PMS_RefSpare_OldCopy oldCopy = (PMS_RefSpare_OldCopy)objSpare.OldCopy;
			bool isChange = false;
			// RequiredNumber is written, and a change reported, only when Set_RequiredNumber
			// returns true.
			if (oldCopy.Set_RequiredNumber(serializeEntity.RequiredNumber))
			{
				isChange = true;
				objSpare.RequiredNumber = serializeEntity.RequiredNumber;
			}

			return isChange;
		}

		protected override bool SetFieldsOnEditingByImportInCompanyFromSuperUserNotTemplated(SerializableJobSpare serializeEntity, PMS_Job_Spare entity)
		{
			return SetFieldsOnEditingByImportInShip(serializeEntity, entity);
		}

		protected override bool CheckRequiredComplexProperty(SerializableJobSpare serializeEntity, PMS_Job_Spare entity, bool withParent)
		{
			// Only added links are checked, and edited ones return true without any ids being
			// resolved.
			if (serializeEntity.ChangeInfo.IsAdding)
			{
				ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);
				int? id;
				bool isFoundInCurrentWorkContext;

				// When withParent is true the spare id is not resolved here, and only the job
				// owner is.
				if (!withParent)
				{
					id = entity.IdSpare == 0 ? null : (int?)entity.IdSpare;
					if (helper.CheckComplexField<PMS_Spare_Ship>(ref id, out isFoundInCurrentWorkContext, serializeEntity.IdSpare, serializeEntity.IdSpareOuter))
					{
						// On a failed lookup, a remove command dated ImportArgs.Date is queued
						// before the row is rejected.
						CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
						return false;
					}
					if (isFoundInCurrentWorkContext)
						entity.IdSpare = id.Value;
				}

				// The owner is resolved as a PMS_Job. As with the spare, 0 goes in as null, and
				// the id is written only when it is found in the current work context.
				id = entity.IdSpareOwner == 0 ? null : (int?)entity.IdSpareOwner;
				if (helper.CheckComplexField<PMS_Job>(ref id, out isFoundInCurrentWorkContext, serializeEntity.IdSpareOwner, serializeEntity.IdSpareOwnerOuter))
				{
					CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
					return false;
				}
				if (isFoundInCurrentWorkContext)
					entity.IdSpareOwner = id.Value;
			}
			return true;
		}
		#endregion
	}
}
