/*
 * Turns domain entities that track changes into serializable entities and places them in an export
 * package. Load stores the export manager, package and ship name in fields. It then either checks
 * for pending data or, in a real export, pulls batches from an exporter and hands each batch to
 * the subclass's ConvertAndProcessEntity. That method builds entities with FormSerializeEntity and
 * moves them into the package lists. The package's recovery flag and the module type decide which
 * fields are filled, and the shared fields must be set before the members that read them run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static BaseLib.CommonProgrammInfo;
using BaseLib;
using DBServices;
using DBServices.EI.Export;
using DBServices.EI.Export.Exporters;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;


namespace ImportExport.Managers.Converters
{
    ///<summary>Конвертер исходных сущностей в сериализуемые с общим функционалом</summary> 
    /// <typeparam name="DbE">Исходная доменная сущность</typeparam>
    /// <typeparam name="SerializeE">Сереализуемая сущность</typeparam>
    public abstract class ChangedEntityToSerializeConverter1<DbE, SerializeE>
        where DbE : IChangingEntity
        where SerializeE : ChangedEnt, new()
    {
        /// <summary>
        /// Set by Load; Convert and HasDataForExport read it, so neither works before Load has run.
        /// </summary>
        protected ExportManager DBExportManager;
        /// <summary>
        /// The package being filled. Load, GetCount_Add, CreateAddedList and CreateEditedList
        /// replace it, so the last of these calls decides which package the list properties touch.
        /// </summary>
        protected SerializablePackage Package;         
        protected string _ShipName;
        
        /// <summary>
        /// Supplies the direction flags and project list that ExportToShip, ExportToCompany and
        /// Projects forward.
        /// </summary>
        protected abstract ConverterSpecificity ConverterSpecificity { get; }

        /// <summary>
        /// Fills the type-specific fields. FormSerializeEntity calls it after the change info is
        /// set and skips it when answering a recovery.
        /// </summary>
        protected abstract void SetFields(SerializeE serializableEntity, DbE entity);
        /// <summary>
        /// Maps to the package's add list; MoveAddedEntityLists and GetCount_Add reach the package
        /// through it.
        /// </summary>
        protected abstract System.Collections.Generic.List<SerializeE> Package_ListForAdd { set; get; }


        /// <summary> Создаем списки добавляемых и редактируемых (при необходимости) сущностей для определенного пакета и запоняем их </summary> 
        public abstract void CreateEditedList(SerializablePackage package);
        ///<summary>Конвертирует и обрабатывает сущности</summary> 
        protected abstract void ConvertAndProcessEntity(List<DbE> entitiesForExport);




        /// <summary>Признак режима передачи пакета восстановления</summary>
        protected bool IsRecovering { get { return Package.IsRecoverPackage; } }

        /// <summary>Признак режима передачи пакета с ответом на восстановление</summary>
        protected bool IsRecoveringAnswer { get { return IsRecovering && AppManager.CommonInfo.Module_IsShip; } }


        /// <summary>
        /// When false, Convert reads from the company-bound exporter even in the company module.
        /// </summary>
        public bool ExportToShip { get { return ConverterSpecificity.ExportToShip; } }

        public bool ExportToCompany { get { return ConverterSpecificity.ExportToCompany; } }

        /// <summary>
        /// FileConverterManager keeps a file converter only if this list shares a project with the
        /// application.
        /// </summary>
        public List<CommonProgrammInfo.ProjectName> Projects { get { return ConverterSpecificity.Projects; } }

        #region Методы

        /// <summary>
        /// Builds one serializable entity in one of three modes. Normal: ChangeInfo is filled,
        /// IsAdding comes from SetIsAdded, then SetFields runs. Recovery package outside the ship
        /// module: ChangeInfo is filled, recovery fields are copied from the database change info,
        /// then SetFields runs. Recovery answer in the ship module: ChangeInfo and SetFields are
        /// skipped and only SetFieldsForRecoveringAnswer runs.
        /// </summary>
        protected SerializeE FormSerializeEntity(DbE entity)
        {
            SerializeE serializeEntity = CreateSerializeEntity();

            // устанавливаем основные поля дя всех команд
            SetBaseFields(serializeEntity, entity);

            if (!IsRecoveringAnswer)
            {
                // при ответе на восстановление данных не изменяются, поэтому устанавливать их колонки не нужно
                if (IsRecovering)
                    SetFieldsForRecovering(serializeEntity.ChangeInfo, entity.ChangeInfo);
                else
                    SetIsAdded(serializeEntity, entity);


                // SetFields runs last, so overrides can rely on ChangeInfo and IsAdding already
                // being filled.
                SetFields(serializeEntity, entity);
            }
            else
                SetFieldsForRecoveringAnswer(serializeEntity);

            return serializeEntity;
        }

        /// <summary> Какой объект создавать в целевом пакете </summary>
        protected virtual SerializeE CreateSerializeEntity()
        {
            return new SerializeE();
        }

        /// <summary>
        /// ChangeInfo comes from ChangeInfoManager.Get with the ship name stored by Load. In a
        /// recovery answer it is left as CreateSerializeEntity produced it.
        /// </summary>
        protected virtual void SetBaseFields(SerializeE serializableEntity, DbE entity)
        {
            if (!IsRecoveringAnswer)
                serializableEntity.ChangeInfo = ChangeInfoManager.Get(entity, true, _ShipName);
            
        }

        protected virtual void SetFieldsForRecoveringAnswer(SerializeE serializableEntity)
        {
        }

        /// <summary>
        /// IsAdding is true only when the record was never imported and never exported. With both
        /// dates null it is an addition; a record that has a LastExportDate is sent as a change.
        /// </summary>
        protected virtual void SetIsAdded(SerializeE serializeEntity, DbE entity)
        {
            serializeEntity.ChangeInfo.IsAdding = entity.ChangeInfo.LastImportDate == null &&
                                        entity.ChangeInfo.LastExportDate == null;
        }

        protected virtual void SetFieldsForRecovering(SerializableChangeInfo serializeChangeInfo, DBServices.UsualEntity.ChangeInfoRecord changeInfo)
        {
            ChangeInfoManager.SetFieldsForRecovering(serializeChangeInfo, changeInfo);
        }


        /// <summary>
        /// Sets Package first because the list property reads it. The count is whatever the
        /// subclass's list getter returns for this package.
        /// </summary>
        public virtual int GetCount_Add(SerializablePackage package)
        {   
            Package = package;
            return Package_ListForAdd.Count();
        }


        
   

        /// <summary>
        /// Null or empty input is ignored. When the package list is null, the given list instance
        /// itself becomes the package list; otherwise its items are appended.
        /// </summary>
        protected virtual void MoveAddedEntityLists(List<SerializeE> listForAdd)
        {
            if (listForAdd != null && listForAdd.Count > 0)
            {
                if (Package_ListForAdd == null)
                    Package_ListForAdd = listForAdd;
                else
                    Package_ListForAdd.AddRange(listForAdd);
            }
        }

        /// <summary>
        /// Starts a fresh empty add list for the package, replacing any list it already had.
        /// </summary>
        public virtual void CreateAddedList(SerializablePackage package)
        {
            Package = package;
            Package_ListForAdd = new List<SerializeE>();
        }

  

        /// <summary>
        /// Заполняет пакет на передачу сущностями для добавления и изменения
        /// </summary>
        /// <param name="IsRealExport">Параметр отвечает за загружать(true)/проверять(false) загрузку сущностей на экспорт</param>
        /// <param name="exportManager">Менеджер экспорта</param>
        /// <param name="package">Пакет на передачу</param>
        /// <param name="shipName">Имя судна</param>
        /// <returns>true - если есть сущности для передачи, false - нет сущностей для передачи</returns>
        public bool Load(bool IsRealExport, ExportManager exportManager, SerializablePackage package, string shipName)
        {
            // These three fields must be set before Convert or HasDataForExport, which read them.
            DBExportManager = exportManager;
            Package = package;
            _ShipName = shipName;
           
            // In a real export the result is false whatever was converted; only the check mode
            // reports whether data exists.
            if (IsRealExport)
            {
                Convert();
            return false;
            }
            else  return HasDataForExport();
        }

        /// <summary>
        /// Chooses the exporter: in the ship module, or when this converter does not export to
        /// ships, the company-bound one; otherwise the ship-bound one. Batches are loaded until
        /// LoadNext returns null, and FinishActions then runs once.
        /// </summary>
        void Convert()
        {
            IExporter<DbE> Exporter = AppManager.CommonInfo.Module == TypeModule.Ship || !ExportToShip ? DBExportManager.GetExporterToCompany<DbE>() : DBExportManager.GetExporterToShip<DbE>();

            List<DbE> entitiesForExport;
            while( ( entitiesForExport = Exporter.LoadNext() )!= null)
            {
                
                ConvertAndProcessEntity(entitiesForExport);
            }

            FinishActions();
        }

       
        /// <summary>
        /// Uses the same exporter choice as Convert, so the check and the real export look at the
        /// same source.
        /// </summary>
        private bool HasDataForExport()
        {
            IExporter<DbE> Exporter =
                AppManager.CommonInfo.Module == TypeModule.Ship || !ExportToShip
                    ? DBExportManager.GetExporterToCompany<DbE>()
                    : DBExportManager.GetExporterToShip<DbE>();

            return Exporter.IsDataForExportExisted();
        }

        /// <summary>
        /// Runs once after the last batch. It is empty here and serves subclasses that need a final
        /// step.
        /// </summary>
        protected virtual void FinishActions()
        {
            
        }

        #endregion
    }
}
