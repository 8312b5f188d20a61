/*
 * Import-side base for records that both the company and the ship may edit. Converted entities are
 * saved page by page through the typed importer. One shared CommandList of remove commands is
 * passed along with both added and modified pages. Field copying runs through ModifyFields and
 * FormCopy, while SetCopyFields lets subclasses combine side-specific hooks; the parent-aware
 * subclass lets internal callers convert whole lists and then read the gathered command list.
 */
using System.Collections.Generic;
using DBServices;
using DBServices.EI.Import;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public abstract class ManagedByTwoEntityFromSerializeConverter<SerializeE, DbE> : DualChangedEntityFromSerializeConverter<SerializeE, DbE>
        where SerializeE : DualChanged
        where DbE : IChangingEntity
    {
        /// <summary>
        /// Collects remove commands built during conversion. The same instance goes into every
        /// ImportDataSet created here and is what GetCommandList returns, so its contents reach the
        /// importer with each page.
        /// </summary>
        protected List<RemoveCommand> CommandList = new List<RemoveCommand>();

        protected ManagedByTwoEntityFromSerializeConverter() { }
        public ManagedByTwoEntityFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, Import.ImportArgs args)
            : base(package, dbImportManager, args)
        {
        }

        /// <summary>
        /// Acts only when running as the company module; on a ship it does nothing. A record the
        /// other side sent as new gets a remove command carrying the given date. An edited record
        /// only has its change info marked as changed by import.
        /// </summary>
        protected void CreateRemoveCommand(SerializeE serializeEntity, DbE entity, List<RemoveCommand> commandList, System.DateTime date)
        {
            if (BaseLib.CommonProgrammInfo.TypeModule.Company == BaseLib.AppManager.CommonInfo.Module)
            {
                if (serializeEntity.ChangeInfo.IsAdding)
                    commandList.Add(DbImportManager.CreateRemoveCommand(entity, date, false));
                else
                    ChangeInfoManager.SetWasChangedByImport(serializeEntity.ChangeInfo, entity.ChangeInfo, date);
            }
        }

        /// <summary>
        /// The same, into this converter's own command list.
        /// </summary>
        protected void CreateRemoveCommand(SerializeE serializeEntity, DbE entity, System.DateTime date)
        {
            CreateRemoveCommand(serializeEntity, entity, CommandList, date);
        }

        protected override void ImportAdeddPage(List<DbE> list)
        {
            // Added and modified pages both go to the importer for DbE; they differ only in
            // calling AddByImport versus SaveByImport.
            var importer = DbImportManager.GetImporter<DbE>();
            importer.AddByImport(new ImportDataSet<DbE>(list, CommandList));
        }

        protected override void ImportModifiedPage(List<DbE> list)
        {
            var importer = DbImportManager.GetImporter<DbE>();
            importer.SaveByImport(new ImportDataSet<DbE>(list, CommandList));
        }

        #region set fields

        /// <summary>
        /// Replaces the base field copy. All copying goes through FormCopy, which here takes the
        /// fields this side receives (ImportAtCompany or ImportAtShip).
        /// </summary>
        protected override void ModifyFields(SerializeE serializeEntity, DbE entity)
        {
            FormCopy(serializeEntity, entity);
        }
        protected virtual void FormCopy(SerializeE serializeEntity, DbE entity)
        {
            ImportBySide(serializeEntity, entity);
        }

        /// <summary>
        /// Runs the hook chain and reports whether any hook returned true. Each hook is called even
        /// when an earlier one already returned true, because the call is evaluated before the
        /// conditional. The general hook always runs; then the ship hook runs on a ship, or
        /// otherwise the company hook. On the company side, super-user edits add the super-user
        /// hook and, when isUseTemplate has a value, the templated or non-templated one. Example:
        /// company module, general false, company true, super-user false gives true.
        /// </summary>
        protected bool SetCopyFields(SerializeE serializeEntity, DbE entity, bool? isUseTemplate = null)
        {
            bool res = SetFieldsOnEditingByImport(serializeEntity, entity) ? true : false;
            if(BaseLib.CommonProgrammInfo.TypeModule.Ship == BaseLib.AppManager.CommonInfo.Module)
            {
                res = SetFieldsOnEditingByImportInShip(serializeEntity, entity) ? true : res;
            }
            else
            {
                res = SetFieldsOnEditingByImportInCompany(serializeEntity, entity) ? true : res;
                if (serializeEntity.ChangeInfo.IsModifiedBySuperUser)
                {
                    res = SetFieldsOnEditingByImportInCompanyFromSuperUser(serializeEntity, entity) ? true : res;
                    if (isUseTemplate != null)
                    {
                        if (isUseTemplate.Value)
                            res = SetFieldsOnEditingByImportInCompanyFromSuperUserTemplated(serializeEntity, entity) ? true : res;
                        else
                            res = SetFieldsOnEditingByImportInCompanyFromSuperUserNotTemplated(serializeEntity, entity) ? true : res;
                    }                  
                }
            }
            return res;
        }
        /// <summary>
        /// The default hooks change nothing and return false; subclasses override the ones relevant
        /// to their side.
        /// </summary>
        protected virtual bool SetFieldsOnEditingByImport(SerializeE serializeEntity, DbE entity)
        {
            bool res = false;
            return res;
        }
        protected virtual bool SetFieldsOnEditingByImportInCompany(SerializeE serializeEntity, DbE entity)
        {
            bool res = false;
            return res;
        }
        protected virtual bool SetFieldsOnEditingByImportInCompanyFromSuperUser(SerializeE serializeEntity, DbE entity)
        {
            bool res = false;
            return res;
        }
        protected virtual bool SetFieldsOnEditingByImportInCompanyFromSuperUserTemplated(SerializeE serializeEntity, DbE entity)
        {
            bool res = false;
            return res;
        }
        protected virtual bool SetFieldsOnEditingByImportInCompanyFromSuperUserNotTemplated(SerializeE serializeEntity, DbE entity)
        {
            bool res = false;
            return res;
        }
        protected virtual bool SetFieldsOnEditingByImportInShip(SerializeE serializeEntity, DbE entity)
        {
            bool res = false;
            return res;
        }
        #endregion

        protected override void SetWasChangedByImport(SerializableChangeInfo serializableChangeInfo, ChangeInfoRecord changeInfoRecord, System.DateTime dateTime)
        {
            ChangeInfoManager.SetWasChangedByImport(serializableChangeInfo, changeInfoRecord, dateTime);
        }
    }

    public abstract class ManagedByTwoWithParentEntityFromSerializeConverter<SerializeE, DbE> : ManagedByTwoEntityFromSerializeConverter<SerializeE, DbE>
        where SerializeE : DualChanged
        where DbE : IChangingEntity
    {
        protected ManagedByTwoWithParentEntityFromSerializeConverter() { }
        public ManagedByTwoWithParentEntityFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, Import.ImportArgs args)
            : base(package, dbImportManager, args)
        {
        }

        /// <summary>
        /// On the converter's own page path, the flag passed to FormAddedEntity and
        /// FormModifiedEntity is false; ConvertAddedList and ConvertModifiedList pass true.
        /// </summary>
        protected override DbE FormAddedEntityInListForAdding(SerializeE item)
        {
            return FormAddedEntity(item, false);
        }

        protected override DbE FormModifiedEntityInListForModify(SerializeE item)
        {
            return FormModifiedEntity(item, false);
        }

        /// <summary>
        /// Converts a whole list in order and drops items for which FormAddedEntity returns null,
        /// so the result can be shorter than the input. An empty input gives an empty list.
        /// </summary>
        internal List<DbE> ConvertAddedList(List<SerializeE> list)
        {
            List<DbE> resList = new List<DbE>();
            DbE newEntity;
            foreach (SerializeE item in list)
            {
                newEntity = FormAddedEntity(item, true);
                if (newEntity != null)
                    resList.Add(newEntity);
            }
            return resList;
        }

        internal List<DbE> ConvertModifiedList(List<SerializeE> list)
        {
            List<DbE> resList = new List<DbE>();
            DbE newEntity;
            foreach (SerializeE item in list)
            {
                newEntity = FormModifiedEntity(item, true);
                if (newEntity != null)
                    resList.Add(newEntity);
            }
            return resList;
        }

        /// <summary>
        /// Returns the shared list itself, not a copy, so the caller sees and can change the
        /// commands gathered so far.
        /// </summary>
        internal List<RemoveCommand> GetCommandList()
        {
            return CommandList;
        }
    }
}
