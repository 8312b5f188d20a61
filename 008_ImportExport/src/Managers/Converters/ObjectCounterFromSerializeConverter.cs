/*
 * Imports object counter records from a package. Added and modified entries come straight from the
 * package's own lists, not copies. The work lies in resolving the linked counter, counter type and
 * object through ComplexFieldHelper. Required links are checked only for additions, and when the
 * helper flags one, a remove command is queued and the record is rejected.
 */
using System.Collections.Generic;
using DBServices;
using DBServices.EI.Import;
using DBServices.PMS;
using DBServices.UsualEntity;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using System;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class ObjectCounterFromSerializeConverter : ManagedByTwoWithParentEntityFromSerializeConverter<SerializableObjectCounter, PMS_Object_Counter>
    {
        public ObjectCounterFromSerializeConverter() { }

        public ObjectCounterFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args)
        {
        }

        protected override List<SerializableObjectCounter> AddedList
        {
            get
            {
                return Package.ObjectCountersToAdd;
            }
        }
        protected override List<SerializableObjectCounter> ModifiedList
        {
            get
            {
                return Package.ObjectCountersToModify;
            }
        }

        /// <summary>
        /// No plain fields are copied here; the links are set by the complex-property checks below.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableObjectCounter serializeEntity, PMS_Object_Counter entity)
        {
        }
        protected override PMS_Object_Counter CreateDbEntity()
        {
            return new PMS_Object_Counter();
        }

        protected override bool CheckAndSetOptionalComplexProperty(SerializableObjectCounter serializeEntity, PMS_Object_Counter entity, bool hasParent)
        {
            bool res = false;
            // The optional counter link is resolved only when there is no parent, and then only
            // for additions, on a ship, or for edits made by a super user. Otherwise the entity
            // keeps its current IdCounter and false is returned.
            if(!hasParent && (serializeEntity.ChangeInfo.IsAdding ||
                BaseLib.CommonProgrammInfo.TypeModule.Ship == BaseLib.AppManager.CommonInfo.Module ||
                serializeEntity.ChangeInfo.IsModifiedBySuperUser))
            {
                ComplexFieldHelper complexHelper = new ComplexFieldHelper(DbImportManager);
                int? newIdCounter = entity.IdCounter;
                bool isNewCounter;
                PMS_Counter oldCounter; bool oldCounterActive;

                res = complexHelper.CheckComplexField(ref newIdCounter, out isNewCounter, serializeEntity.IdCounter, serializeEntity.IdCounterOuter, out oldCounter);

                // When the helper reports a new counter, the link is set only if the referenced
                // counter exists and is active. A missing or inactive counter leaves IdCounter
                // null instead of pointing to it.
                if (isNewCounter)
                {
                    if (oldCounter == null)
                        entity.IdCounter = null;
                    else
                    {
                        oldCounterActive = Convert.ToBoolean(oldCounter.IsActive);
                        if (oldCounterActive)
                            entity.IdCounter = newIdCounter;
                        else
                            entity.IdCounter = null;
                    }
                }
            }
            return res;
        }
        protected override bool CheckRequiredComplexProperty(SerializableObjectCounter serializeEntity, PMS_Object_Counter entity, bool hasParent)
        {
            // Required links are checked only for additions; modified records return true
            // untouched. An id of 0 is passed to the helper as null, meaning there is no local
            // value yet.
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                ComplexFieldHelper complexHelper = new ComplexFieldHelper(DbImportManager);             

                //CounterType
                int? newIdCounterType = entity.IdCounterType != 0 ? (int?)entity.IdCounterType : null;
                bool isNewCounterType;
                if (complexHelper.CheckComplexField<PMS_CounterType>(ref newIdCounterType, out isNewCounterType, serializeEntity.IdCounterType, serializeEntity.IdCounterTypeOuter))
                {
                    // This branch runs only for additions, so on the company module it always
                    // queues a remove command for the record; on a ship nothing is queued. Either
                    // way, returning false rejects the entity.
                    CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                    return false;
                }
                if (isNewCounterType)
                    entity.IdCounterType = newIdCounterType.Value;

                //PMS_Object
                int? newIdObject = entity.IdObject != 0 ? (int?)entity.IdObject : null;
                bool isNewObject;
                if (complexHelper.CheckComplexField<PMS_Object>(ref newIdObject, out isNewObject, serializeEntity.IdObject, serializeEntity.IdObjectOuter))
                {
                    CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                    return false;
                }
                if (isNewObject)
                    entity.IdObject = newIdObject.Value;
            }
            return true;
        }
    }
}
