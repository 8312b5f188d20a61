/*
 * Base for converters whose existing records keep a copy of old data when changes arrive. New
 * records go to the abstract adding hooks. For an existing record, PrepareCopy runs first, then
 * virtual setters move the edited fields and report whether the copy changed. That result, or
 * SetIsOldCopyNonEmpty when it is false, becomes IsOldCopyNonEmpty on the selected ChangeInfo.
 * Company import also separates super-user edits and template use, while ship import has a single
 * setter.
 */
using DBServices;
using DBServices.EDM;
using DBServices.UsualEntity;
using ImportExport.Managers.Export;
using ImportExport.SerializableEntities;
using UIMessager;

namespace ImportExport.Managers.Converters
{
	public abstract class ManagedByTwoEntityWithCopyFromSerializeConverter1<SerializeE, DbE> : ManagedByTwoEntityFromSerializeConverter<SerializeE, DbE>
			where SerializeE : DualChanged
			where DbE : IChangingEntity
	{
		protected override void ImportAtCompany(SerializeE serializeEntity, DbE entity)
		{
			if (serializeEntity.ChangeInfo.IsAdding)
			{
				ImportAtCompany_Adding(serializeEntity, entity);
			}
			else
			{
				PrepareCopy(entity);
				// The ChangeInfo target is fetched before the setters run. If the field setters
				// report true, SetIsOldCopyNonEmpty is not called. Because every default setter
				// returns false, IsOldCopyNonEmpty ends up false unless a subclass overrides one.
				GetChangeInfoForSetIsOldCopyNonEmpty(entity).IsOldCopyNonEmpty = SetCopyFieldsInCompany(serializeEntity, entity, IsUseTemplate(entity))
												|| SetIsOldCopyNonEmpty(serializeEntity);
			}
		}


		protected override void ImportAtShip(SerializeE serializeEntity, DbE entity)
		{
			if (serializeEntity.ChangeInfo.IsAdding)
			{
				ImportAtShip_Adding(serializeEntity, entity);
			}
			else
			{
				// Follows the same order as the company side, but a single ship setter decides the
				// flag.
				PrepareCopy(entity);
				GetChangeInfoForSetIsOldCopyNonEmpty(entity).IsOldCopyNonEmpty = SetFieldsOnEditingByImportInShip(serializeEntity, entity)
				                                || SetIsOldCopyNonEmpty(serializeEntity);
			}
		}

		protected abstract void ImportAtCompany_Adding(SerializeE serializeEntity, DbE entity);
		protected abstract void ImportAtShip_Adding(SerializeE serializeEntity, DbE entity);


		// необходимо делать копию для старых данных последней записи, иначе в последней записи (которая является актуальной на судне), данные применятся с компании 1 раз.
		protected abstract void PrepareCopy(DbE entity);
		protected virtual bool SetIsOldCopyNonEmpty(SerializeE serializeEntity)
		{
			return false;
		}

		/// <summary>
		/// Override this to put the flag on a ChangeInfo other than the entity's own.
		/// </summary>
		protected virtual ChangeInfoRecord GetChangeInfoForSetIsOldCopyNonEmpty(DbE entity)
		{
			return entity.ChangeInfo;
		}

		protected abstract bool IsUseTemplate(DbE entity);

		/// <summary>Переносим редактируемые поля при применении записи на компании; для записей суперпользователя дополнительно переносим поля с учётом использования шаблона.</summary>
		private bool SetCopyFieldsInCompany(SerializeE serializeEntity, DbE entity, bool? isUseTemplate)
		{
			// The base setter always runs, and super-user setters add to the result only for
			// super-user edits. Using |= keeps every applicable setter running even after one
			// reports true. For example, base false, super-user true and templated false gives
			// true.
			bool isCopyUpdated = SetFieldsOnEditingByImportInCompany(serializeEntity, entity);

			if (serializeEntity.ChangeInfo.IsModifiedBySuperUser)
			{
				isCopyUpdated |= SetFieldsOnEditingByImportInCompanyFromSuperUser(serializeEntity, entity);
				// A null value skips both template-dependent setters.
				if (isUseTemplate != null)
				{
					if (isUseTemplate.Value)
						isCopyUpdated |= SetFieldsOnEditingByImportInCompanyFromSuperUserTemplated(serializeEntity, entity);
					else
						isCopyUpdated |= SetFieldsOnEditingByImportInCompanyFromSuperUserNotTemplated(serializeEntity, entity);
				}
			}
			return isCopyUpdated;
		}

		/// <summary>
		/// The default setters change nothing and report false; subclasses override the ones whose
		/// fields apply.
		/// </summary>
		protected virtual bool SetFieldsOnEditingByImportInCompany(SerializeE serializeEntity, DbE entity)
		{
			bool isCopyUpdated = false;

			return isCopyUpdated;
		}

		protected virtual bool SetFieldsOnEditingByImportInCompanyFromSuperUser(SerializeE serializeEntity, DbE entity)
		{
			bool isCopyUpdated = false;

			return isCopyUpdated;
		}

		protected virtual bool SetFieldsOnEditingByImportInCompanyFromSuperUserTemplated(SerializeE serializeEntity, DbE entity)
		{
			bool isCopyUpdated = false;

			return isCopyUpdated;
		}

		protected virtual bool SetFieldsOnEditingByImportInCompanyFromSuperUserNotTemplated(SerializeE serializeEntity, DbE entity)
		{
			bool isCopyUpdated = false;

			return isCopyUpdated;
		}

		/// <summary>Переносим редактируемые поля при применении записи на судне.</summary>
		protected virtual bool SetFieldsOnEditingByImportInShip(SerializeE serializeEntity, DbE entity)
		{
			bool isCopyUpdated = false;

			return isCopyUpdated;
		}
	}
}
