using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects.DataClasses;

namespace DBServices
{
    /// <summary>
    /// None and All use large negative numbers, well away from Specific (1) and any positive id. A
    /// value stored as an int can then never read as Specific by accident.
    /// </summary>
    public enum TypeItem
    {
        None   = -101,
        All    = -100,
        Specific = 1
    };
    /// <summary>
    /// Export and Import have implicit values 0 and 1. Reordering the members swaps the values of
    /// anything already stored.
    /// </summary>
    public enum JournalType
    {
        Export,
        Import
    }
    /// <summary>
    /// Numbering starts at 1, so default(UnitValue), which is 0, is not a named unit. A field that
    /// was never set shows up as an undefined value, not as pcs.
    /// </summary>
    public enum UnitValue
    {
        pcs    = 1,
        units  = 2,
        lts    = 3,
        kg     = 4,
        gr     = 5,
        m      = 6,
        t      = 7,
        m2     = 8,
        m3     = 9
    };
    /// <summary>
    /// Every member has an explicit number, and the ranges leave gaps. Moving or adding a member
    /// does not change the value of an existing one. Changing a number changes how any stored or
    /// exchanged value is read, so existing numbers must stay as they are.
    /// </summary>
    public enum EntityTypeVariant
    {
        Object                       = 0,
        Job                          = 1,
        JobPeriod                    = 2,
        SpareLib                     = 3,
        Spare_Ship                   = 4,
        Counter                      = 5,
        Object_Counter               = 6,

        Object_File                  = 8,
        Job_File                     = 9,
        Spare_File                   = 10,
        FileInfo_Ship                = 11,
        Object_Spare                 = 12,
        Job_Spare                    = 13,

        MaterialCatalogue            = 24,
        MaterialCatalogueSection     = 25,
        JobPlan                      = 26,

        Directory                    = 30,
        Library                      = 31,
        TemplateEntity               = 32,
        JournalRecord                = 33,
        StoreLocation                = 34,
        StoreSection                 = 35,
        StoreItem                    = 36,
        FileManagedByShip            = 37,
        
        SpareRequisition             = 50,
        SpareOrderItem               = 51,
	    RequisitionInnerInfo         = 52,
        JobOrderItem                 = 53,
        ShipSetting                  = 54,

        FileInfo_OLD                 = 55,
        CompanyFileInfo              = 56,
        RequisitionFileInfo          = 57,
        SpareOrderItemFileInfo       = 58,
        JobOrderItemFileInfo         = 59,

        ModeUsedInDay                = 101,
        ConventionUsedRecord         = 102,
        PersonTerm                   = 103,
        PersonGraph                  = 104,
        HoursJournalRecord           = 105,

        /// <summary>
        /// The 200 and 300 ranges hold the dms_ entity types. The 100 range holds the crew hours
        /// types.
        /// </summary>
        dms_Partition                = 200,
        dms_DocumentTitle            = 201,
        dms_Document                 = 202,
        dms_FileInfo_OLD             = 203,
        dms_DocumentFileInfo         = 204,
        dms_DocumentTitleFileInfo    = 205,

        dms_smsPartition             = 301,
        dms_smsDocument              = 302,
        dms_smsChangeDocument        = 303,
        dms_smsDocumentFileInfo      = 304,

        CompanySettingLogoFileInfo   = 305,
        
        /// <summary>
        /// This member is numbered after CompanySettingLogoFileInfo (305) and does not share the
        /// 301–304 block. New members must take unused numbers.
        /// </summary>
        dms_smsDocumentShipNotVisible = 306
    }

    /// <summary>
    /// Starts at 1, so the default value 0 is not a named member.
    /// </summary>
    public enum SpecialUnitValue
    {
        HourMinute       = 1,
        HourMinuteSecond = 2
    }
    /// <summary>
    /// Hour, Minute and Second are 1–3. The default 0 matches none of them.
    /// </summary>
    public enum SpecialUnitPartValue
    {
        Hour    = 1,
        Minute  = 2,
        Second  = 3
    }
    public enum QuestionType
    {
        Text = 0,
        Choice = 1,
        Table = 2
    }

    /// <summary>
    /// The values are implicit, Company = 0 to None = 3. A default-initialised field therefore
    /// reads as Company, not None.
    /// </summary>
    public enum InspectionCategory {Company, FlotInner, FlotOuter, None}

    /// <summary>
    /// Интерфейс информации об изменении записи
    /// </summary>
    public interface IChangeInfo
    {
        System.DateTime? ModifyDate
        {          
            get;
        }
        /// <summary>
        /// The record keeps two modify dates. One is for changes made on this side and one for
        /// changes made by the outer side. Both are nullable for records that were never modified.
        /// </summary>
        System.DateTime? ModifyDateOuter
        {
            get;
        }
        int? IdUser
        {
            get;
        }
        string UserOuter
        {
            get;
        }
        System.DateTime? CreateDate
        {
            get;
        }
        int? IdUserCreator
        {
            get;
        }
        string UserOuterCreator
        {
            get;
        }
        System.DateTime? LastImportDate
        {
            get;
        }
        System.DateTime? LastExportDate
        {
            get;
        }
        UsualEntity.User UserEditor
        {
            get;
        }
        UsualEntity.User UserCreator
        {
            get;
        }
        UsualEntity.ExportImportPackage PackageLastExport
        {
            get;
        }
        UsualEntity.ExportImportPackage PackageLastImport
        {
            get;
        }
        /// <summary>
        /// These two flags track whether the user and exchange package details have been filled in.
        /// LoadUsers and LoadExImPackages take the same split.
        /// </summary>
        bool IsFullUserInfoLoaded
        {
            get;
        }
        bool IsFullExImInfoLoaded
        {
            get;
        }
        /// <summary>
        /// Nullable, so a third state (null) exists besides true and false.
        /// </summary>
        bool? WasCreatedByOuter
        {
            get;
        }
        bool WasModifyBySelf
        {
            get;
        }
        bool WasModifyByOuter
        {
            get;
        }
        string UserCreatorName
        {
            get;
        }
        string UserEditorSelfName
        {
            get;
        }
        string UserEditorOuterName
        {
            get;
        }
        int? PackageNumLastExport
        {
            get;
        }
        int? PackageNumLastImport
        {
            get;
        }

        /// <summary>
        /// Takes the length of the relevance period as an int, and a flag for whether the entity
        /// can keep an old copy. The result is a yes/no answer for a notification about changes.
        /// </summary>
        bool CheckActualyNotificationAboutChanges(int actualPeriod_D, bool couldHaveOldCopy);
        void LoadUsers();
        void LoadExImPackages();
    }
    /// <summary>
    /// Интерфейс для сущностей, которые можно выгружать/загружать между сторонами ИС смс
    /// </summary>
    public interface IChangingEntity
    {
        int Id
        {
            get;
            set;
        }
        int IdChangeInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable because an entity does not always have an id on the other side. Id is the local
        /// key and is a separate value.
        /// </summary>
        int? IDOuter
        {
            get;
            set;
        }
        /// <summary>
        /// Read-only. The type code comes from the implementation and is never assigned by callers.
        /// </summary>
        EntityTypeVariant EntityType
        { get; }
        UsualEntity.ChangeInfoRecord ChangeInfo
        {
            get;
            set;
        }
        IChangeInfo ChangeInfoForViewing
        {
            get;
        }

        /// <summary>
        /// LoadChangeInfo and LoadFullChangeInfo take the same two flags. Users and exchange
        /// package details are loaded only when asked for.
        /// </summary>
        void LoadChangeInfo(bool loadUsersInfo, bool loadLastExImPackageInfo);
        void LoadFullChangeInfo(bool loadUsersInfo, bool loadLastExImPackageInfo);
        /// <summary>
        /// The list of used contexts is passed by ref, so the method may put a different list in
        /// the caller's variable. Callers should read their variable again after the call and not
        /// keep an earlier alias to the list.
        /// </summary>
        void AddByImportInTransact(ref List<UsedContext> listUsedContext);
        /// <summary>
        /// Takes the same ref list as the add step, so contexts opened here stay visible to the
        /// rest of the import transaction. The bool result reports the outcome of the save.
        /// </summary>
        bool SaveByImportInTransact(ref List<UsedContext> listUsedContext);

        /// <summary>
        /// Gets the same ref list of used contexts, so removals join the same transaction as the
        /// adds and saves of an import.
        /// </summary>
        void RemoveCommandExecuteInTransact(ref List<UsedContext> listUsedContext);
    }

    /// <summary>
    /// Интерфейс возможных состояний обновлений в базе смс для десктопа и мобильного
    /// </summary>
    public interface IDBUpdatedState
    {
        DBStates DBState
        {
            get;
        }
        bool IsActualState
        {
            get;
        }
        BaseLib.CommonProgrammInfo.TypeModule? ProgramModule
        {
            get;
            set;
        }
        BaseLib.ProgramVersion ProgramVersion
        {
            get;
            set;
        }
        int DBVersion
        {
            get;
            set;
        }
        int UpdatesPackageNum
        {
            get;
            set;
        }
        bool? DBUpdatesProgramWorkStatus
        {
            get;
            set;
        }
        DateTime? DBUpdatesDate
        {
            get;
            set;
        }

        /// <summary>
        /// Takes the running program's information and returns the resulting state. DBState exposes
        /// the state through a getter only.
        /// </summary>
        DBStates CheckDBState(BaseLib.CommonProgrammInfo programmInfo);
        bool Save();      
    }

    /// <summary>
    /// Интерфейс записи журнала обменов ИС смс типа ExImJournal<branch>_<project>
    /// </summary>
    public interface IExImJournal
    {
        /// <summary>
        /// Get-only, so callers cannot assign the journal id. Add takes the project as an argument.
        /// </summary>
        int Id
        {
            get;
        }
        System.DateTime Date
        {
            get;
            set;
        }
        string PackageName
        {
            get;
            set;
        }
        byte[] PackageData
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable and settable apart from PackageData, so it can be null or differ from the array
        /// length. Do not treat it as derived from the data.
        /// </summary>
        int? PackageSize
        {
            get;
            set;
        }

        void Add(BaseLib.CommonProgrammInfo.ProjectName project);
    }
    public interface IHasTransformerChangeInfo
    {
        TransformerChangeInfo ChangeInfoTransformer
        {
            get;
            set;
        }
        bool IsUsingChangeInfoCommon
        {
            get;
        }
        /// <summary>
        /// Returns a List, so callers get a mutable collection. The PMS version of this member
        /// documents a new list on every read.
        /// </summary>
        List<ChangingEntity> SecondaryChangingEntitiesForMerging
        {
            get;
        }
    }
}
namespace DBServices.CrewHours
{
    public interface IGraphMode
    {
        int Id
        {
            get;
            set;
        }
        /// <summary>
        /// Holds both the key IdMode and the navigation Mode. Changing one does not update the
        /// other through this interface.
        /// </summary>
        int IdMode
        {
            get;
            set;
        }
        string Value
        {
            get;
            set;
        }
        CH_Mode Mode
        {
            get; set;
        }

        bool WasPropertiesValuesChanged
        {
            get;
        }
    }
}
namespace DBServices.UsualEntity
{
    /// <summary>
    /// Starts at 1, so default(EntityState), which is 0, is not a valid state. The interfaces below
    /// expose it as EntityState? so that "no state" is null.
    /// </summary>
    public enum EntityState : int
    {
        Waiting = 1,
        NormalOnlyEdit = 2,
        NormalOnlyUse = 3,
        Normal = 4
    }
}
namespace DBServices.EDM
{
    /// <summary>
    /// Интерфейс сущности в ИС СМС DBEntities (для общего файлового хранилища)
    /// </summary>
    public interface IC_FileInfo : IC_FileInfoWithChangeInfoFileData
    {
        string FileName
        {
            get;
            set;
        }
        string Description
        {
            get;
            set;
        }
        int? FileSize
        {
            get;
            set;
        }
        string FileExtension
        {
            get;
            set;
        }
        int IdFile
        {
            get;
            set;
        }
    }

    public interface IC_FileInfoWithChangeInfoFileData
    {
        int IdChangeInfoFileData
        {
            get;
            set;
        }
        C_ChangeInfo C_ChangeInfoFileData 
        {
            get;
            set;
        }
        /// <summary>
        /// The EntityReference lets Entity Framework load or set the related C_ChangeInfo by
        /// reference. The id property and the navigation are meant to point to the same row.
        /// </summary>
        System.Data.Objects.DataClasses.EntityReference<C_ChangeInfo> C_ChangeInfoFileDataReference
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Интерфейс сущности -файлдаты в ИС СМС DBEntities (для общего файлового хранилища)
    /// </summary>
    public interface IC_FileData
    {
        int Id
        {
            get;
            set;
        }
        Byte[] Data
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Интерфейс сущности в ИС СМС DBEntities (общий для записей с информацией об изменениях)
    /// </summary>
    public interface IC_LogRecordWithChangeInfo
    {
        int Id
        {
            get;
            set;
        }
        int IdChangeInfo
        {
            get;
            set;
        }
        C_ChangeInfo C_ChangeInfo
        {
            get;
            set;
        }
        System.Data.Objects.DataClasses.EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get;
            set;
        }
    }

    public interface IC_EntityWithChangeInfo : IC_LogRecordWithChangeInfo
    {
        /// <summary>
        /// ID на судне
        /// </summary>
        int? IDOuter
        {
            get;
            set;
        }
    }
    public interface IPMS_JobNotifyEntity
    {
        /// <summary>
        /// The notification and period interfaces share one shape: a decimal value plus separate
        /// nullable day, month and year fields.
        /// </summary>
        decimal? Notification
        {
            get;
            set;
        }
        int? Notification_day
        {
            get;
            set;
        }
        int? Notification_month
        {
            get;
            set;
        }
        int? Notification_year
        {
            get;
            set;
        }
    }
    public interface IPMS_JobPeriodEntity
    {

        decimal? Period
        {
            get;
            set;
        }
        int? Period_day
        {
            get;
            set;
        }
        int? Period_month
        {
            get;
            set;
        }
        int? Period_year
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Интерфейс сущности, подключаемой к файлохранилищу в ИС СМС DBEntities
    /// </summary>
    public interface IC_RefFileInfo
    {
        int Id
        {
            get;
            set;
        }
        int IdFileInfo
        {
            get;
            set;
        }
        int IdOwner
        {
            get;
            set;
        }
    }
}
namespace DBServices.EI.EntityLoaders.ILoaders
{
    /// <summary>
    /// The constraint lets every loader rely on Id, IDOuter and EntityType. It is internal, so it
    /// is not used outside this assembly.
    /// </summary>
    internal interface ILoader<ChEntity> where ChEntity : IChangingEntity
    {
        List<ChEntity> GetForExportToShip(EIArgs args, EI.Export.Exporters.ExportPagenator pagenator);
        List<ChEntity> GetForExportToCompany(EIArgs args, EI.Export.Exporters.ExportPagenator pagenator);
        bool IsDataForExportToCompanyExisted(EIArgs args);
        bool IsDataForExportToShipExisted(EIArgs args);
        List<UsualEntity.ChangeInfoRecord> CollectChangeInfoOfExportedEntity(ChEntity exportedEntity);
        ChEntity GetEntityById(int id, bool loadWithReferences);
        ChEntity GetEntityByIDOuter(int idOuter, EIArgs args, bool loadWithReferences);
        /// <summary>
        /// Returns int? so the result can be null without needing a sentinel id.
        /// </summary>
        int? GetEntityIdByIDOuter(int idOuter, EIArgs args);
        bool IsEntityWithIdExisted(int id);
        /// <summary>
        /// Import add and save take the whole data set and the package it came from. This lets the
        /// package be linked to what is written.
        /// </summary>
        void AddByImport(EI.Import.ImportDataSet<ChEntity> dataSet, UsualEntity.ExportImportPackage package);
        void SaveByImport(EI.Import.ImportDataSet<ChEntity> dataSet, UsualEntity.ExportImportPackage package);
        void ExecuteRemoveCommands(List<UsualEntity.RemoveCommand> cmdList, EIArgs args, UsualEntity.ExportImportPackage package);
    }
}
namespace DBServices.EI.EntityLoaders.ILoaders.FileData
{
    /// <summary>
    /// Adds raw byte access and export info on top of the base loader contract, for entity types
    /// that carry file content.
    /// </summary>
    internal interface IFileDataLoader<ChEntity> : ILoader<ChEntity> where ChEntity : IChangingEntity
    {
        byte[] GetFileData(int id);
        Files.IFileDataExportInfo CollectExportInfoOfExportedEntity(EIArgs args, ChEntity exportedEntity);
    }
}
namespace DBServices.EI.Services
{
    /// <summary>
    /// These four signatures are the same as the lookup members of ILoader, so one implementation
    /// can serve both.
    /// </summary>
    internal interface ILoadByIdOrIDOuterService<ChEntity> where ChEntity : IChangingEntity
    {
        ChEntity GetEntityById(int id, bool loadWithReferences);
        ChEntity GetEntityByIDOuter(int idOuter, EIArgs args, bool loadWithReferences);
        int? GetEntityIdByIDOuter(int idOuter, EIArgs args);
        bool IsEntityWithIdExisted(int id);
    }
}
namespace DBServices.Files
{
    public interface IFileDataExportInfo
    {
        int Id
        {
            get;
            set;
        }
        DateTime LastExportDate
        {
            get;
            set;
        }
    }
    public interface IOwnerFile
    {
        int IdOwner
        {
            get;
            set;
        }
        /// <summary>
        /// Get-only, unlike IdOwner. The owner's outer id can be read here but not set through this
        /// interface.
        /// </summary>
        int? IDOuterOwner
        {
            get;
        }     
    }
    /// <summary>
    /// Интерфейс кэшируемой сущности, подключаемой к таблице библиотеки файлов
    /// </summary>
    public interface IChangingEntityFileInfo : UsualEntity.IFileExportImport
    {
        int IdChangeInfoFileData
        {
            get;
            set;
        }
        UsualEntity.ChangeInfoRecord ChangeInfoFileData
        {
            get;
            set;
        }

        /// <summary>
        /// A file entity keeps its own change info for its data through IdChangeInfoFileData, apart
        /// from any other change info.
        /// </summary>
        void LoadChangeInfoFileDataWithUsers();
    }

}
namespace DBServices.PMS
{
    public interface PMS_IHasTransformerChangeInfo
    {
        TransformerChangeInfo ChangeInfoTransformer
        {
            get;
            set;
        }
        bool IsUsingChangeInfoCommon
        {
            get;
        }
        /// <summary>
        /// для создания дополнительных вторичных сущностей, что возникают при слиянии. 
        /// Каждый раз создается новый список со копиями ПЕРВИЧНЫХ! ChangingEntity!!!
        /// </summary>
        List<PMS_ChangingEntity> SecondaryChangingEntitiesForMerging
        {
            get;
        }
    }
    /// <summary>
    /// Интерфейс сущности в ИС СМС (общий для записей, владеющих записями асоциированных файлов)
    /// </summary>
    public interface PMS_IRefFile
    {
        int Id
        {
            get;
            set;
        }
        /// <summary>
        /// Get-only, while IdFileOwner is settable. The file side of the link is read from the
        /// entity and not assigned through this interface.
        /// </summary>
        int IdFileLib
        {
            get;
        }
        int IdFileOwner
        {
            get;
            set;
        }
        DBServices.PMS.PMS_FileLibInfo File
        {
            get;
            set;
        }
        PMS.PMS_ChangingEntity Owner
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable because EntityState has no zero member. Null stands for "no state".
        /// </summary>
        UsualEntity.EntityState? State
        {
            get;
        }
        bool CanBeUse
        {
            get;
        }
        bool WasPropertiesValuesChanged
        {
            get;
        }

        /// <summary>
        /// The overload with a ref list shares one list of file records across calls. This lets
        /// records already pending addition be seen by later calls.
        /// </summary>
        void ComplateFileInfoBeforAdding(PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod);
        void ComplateFileInfoBeforAdding(PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod, ref List<PMS_FileInfo_Ship> goingToAdd);
        void SetChangeInfo(PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod);
        void Delete();
        void LoadFullChangeInfo(bool loadLastExImPackageInfo);
    }
    /// <summary>
    /// Интерфейс сущности в ИС СМС (общий для записей, владеющих записями потребных запасных частей)
    /// </summary>
    public interface PMS_IRefSpare
    {
        int Id
        {
            get;
            set;
        }       
        int IdSpareLib
        {
            get;
        }
        int IdSpareOwner
        {
            get;
            set;
        }
        PMS_SpareLib SpareLib
        {
            get;
            set;
        }
        PMS.PMS_ChangingEntity Owner
        {
            get;
            set;
        }
        /// <summary>
        /// Decimal, so fractional quantities are allowed. The unit is not fixed here.
        /// </summary>
        decimal RequiredNumber
        {
            get;
            set;
        }
        UsualEntity.EntityState? State
        {
            get;
        }
        bool CanBeUse
        {
            get;
        }
        bool IsUseTemplate
        {
            get;
        }
        bool WasPropertiesValuesChanged
        {
            get;
        }
        bool IsNotUsed
        {
            get;set;
        }
       
        void ComplateSpareLibBeforAdding(PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod);
        /// <summary>
        /// Both lists are passed by ref, so spare and file records pending addition are shared
        /// across calls and the method may replace either list.
        /// </summary>
        void ComplateSpareLibBeforAdding(PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod, ref List<PMS_Spare_Ship> loadingOrgoingToAddSpares, ref List<PMS_FileInfo_Ship> loadingOrgoingToAddFiles);
        void SetChangeInfo(PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod);
        bool Save();
        void Delete();
        void LoadFullChangeInfo(bool loadLastExImPackageInfo);

    }
    /// <summary>
    /// Интерфейс сущности в ИС СМС (общий для записей, принадлежащих судну)
    /// </summary>
    public interface PMS_IIsOwnedByShip
    {
        int? IdShip
        {
            get;
            set;
        }
    }
    public interface PMS_IRequiredAcceptByCompanyInFact : PMS_IIsOwnedByShip
    {
        int Id
        {
            get;
            set;
        }
        bool HasProposeItemOnCreate
        {
            get;
        }
        UsualEntity.ChangeInfoRecord ChangeInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Accept receives the delegate that updates change info. Acceptance can then record who
        /// changed what without this interface knowing how.
        /// </summary>
        void Accept(PMS_ChangingEntity.UpdateChangeInfoForEntity UpdateChangeInfo);
        void Delete();
    }
    public interface PMS_IManagedByModifyProposeItems
    {
        bool HasProposeItemOnModify
        {
            get;
        }
        ObservableCollection<PMS_ProposeItem> ProposeItemOnModify
        {
            get;
            set;
        }

        PMS_ProposeItem CreateProposeOnModify();
    }
    public enum JobHistRecordType
    {
        Executed,
        Postponed,
        Restart,
        Stopped
    }
    public enum FileOwnerTypeVariant
    {
        None   = 0,
        Object = 1,
        Job    = 2,
        Spare  = 3
    }
    public enum JobPlanResult
    {
        None        = 0,
        NotExecuted = 1,
        Executed    = 2,
        Deleted     = 3
    }
    /// <summary>
    /// None is 5, not 0. An uninitialised JobStatus is 0, which is not one of these names.
    /// </summary>
    public enum JobStatus
    {
        Overdue = 1,
        Notification = 2,
        Postponed = 3,
        Stopped    = 4,
        None       = 5
    }
    public interface IPMS_EntityObeyTemplate
    {
        bool IsUseTemplate
        {
            get;
        }
        PMS_TEntity TEntity
        {
            get;
        }
    }
    /// <summary>
    /// Интерфейс сущности, обновляемоЙ до старой копии
    /// </summary>
    public interface PMS_IOldCopy
    {
        void Clear();
    }
    public interface PMS_ICouldHaveOldCopy
    {
        PMS_IOldCopy OldCopy
        {
            get;
            set;
        }
        PMS_IOldCopy GetCurrnetOldCopy();
    }
}
namespace DBServices.PMS.Requisition
{
    /// <summary>
    /// Values 2–4 are unused. The closed states are 5 and 6, so a stored number must be compared
    /// with these exact values.
    /// </summary>
    public enum RequisitionStatus
    {
        Creating = 0,
        Created = 1,
        ClosedByShip = 5,
        ClosedByCompany = 6
    }
    public enum OrderItemStatus
    {
        Confirmed = 0,
        Rejected = 1,
        Delivery = 2,
        Closed = 3
    }
    public enum RequisitionKind
    {
        Spare = 0,
        Job = 1
    }
}
namespace DBServices.UsualEntity
{
    public interface IFile
    {
        int Id
        {
            get;
            set;
        }
        string FileName
        {
            get;
            set;
        }
        string Description
        {
            get;
            set;
        }
        int? FileSize
        {
            get;
            set;
        }
        string FileExtension
        {
            get;
            set;
        }
        int IdFile
        {
            get;
            set;
        }
        byte[] FileData
        {
            get;
            set;
        }
        
        string FileFullName
        {
            get;
        }
        bool IsFileDataUploaded
        {
            get;
        }
        void LoadFileData();
        byte[] GetFileData();

        bool IsFileDateLoaded
        {
            get;
        }
    }
}
namespace DBServices.UsualEntity
{
    public interface IFileExportImport : IFile
    {
        void SaveByImportInTransact(ref List<UsedContext> listUsedContext);
    }
}
namespace DBServices.IRE
{
    public enum InspectionType
    {
        CompanyAudit,
        ShipInspection
    }
}
namespace DBServices.IAA
{
    /// <summary>
    /// Перечисление состояний выгрузки на судно
    /// </summary>
    public enum InspExportState
    {
        None,
        ReadySend,
        Sended
    }
    public enum InspStatus
    {
        None = 0,
        Notification = 1,
        Expired = 2,
        MadeGood = 3,
        RequiredAttention = 4
    }
    public enum PICVariant
    {
        None = 0,
        Company = 1,
        Crew = 2
    }
    /// <summary>
    /// Developed is 0, so a new questionnaire state defaults to Developed.
    /// </summary>
    public enum QState
    {
        Developed = 0,
        Active = 1,
        Inactive = 2
    }
    /// <summary>
    /// Интерфейс ответа из подклассов инспекций IAA
    /// </summary>
    public interface IAA_IAnswer
    {
        /// <summary>
        /// Exposes the underlying Entity Framework object, so callers can reach the entity behind
        /// the interface.
        /// </summary>
        EntityObject Entity { get; }

        int Id { get; }
        int IdInsp { get; set; }
        string Answer { get; }
        string AnswerText { get; set; }
        AnswerChoice AnswerChoice { get; set; }
        int IdQuestion { get; set; }
        string Comment { get; set; }
        string Observation { get; set; }
        bool IsObservationEnabled { get; }
        bool IsObservation { get; }
        IAA_Question Question { get; set; }
        bool WasPropertiesValuesChanged { get; }
        void Refresh();
        void Add();
        bool Save();
        void Delete();
        void ClearObservationProperties();
    }

    /// <summary>
    /// Интерфейс наблюдения из подклассов инспекций IAA
    /// </summary>
    public interface IAA_IObservation
    {
        int Id { get; }
        int Num { get; set; }
        int? IdQuestion { get; set; }
        int IdInsp { get; set; }
        /// <summary>
        /// C# is case-sensitive, so ID (string, get-only) and Id (int) are different members. Do
        /// not merge them.
        /// </summary>
        string ID { get; }
        string Observation { get; set; }
        string Reason { get; set; }
        string CorrectAction { get; set; }
        string Warning { get; set; }
        string BestPI { get; set; }
        string QuestionText { get; }
        string AnswerChoiceNoNS { get; }
        string Guideline { get; }
        DateTime? ClosedTillDate { get; set; }
        int? IdRisk { get; set; }
        string RiskName { get; }
        int? IdResponsibleCompany { get; set; }
        int? IdType { get; set; }
        string TypeName { get; }
        /// <summary>
        /// Nullable on top of PICVariant.None. Both null and None can mean "no value", and checks
        /// should handle both.
        /// </summary>
        PICVariant? PIC { get; set; }
        string ResponsibleNameCompany { get; }
        string ResponsibleNameShip { get; }
        string ReasonOper { get; set; }
        string CorrectActionOper { get; set; }
        string WarningOper { get; set; }
        DateTime? CurrentClosedDate { get; }
        DateTime? ClosedDateShip { get; set; }
        DateTime? ClosedDateCompany { get; set; }
        IAA_Question Question { get; set; }
        Responsible ResponsibleCompany { get; set; }
        IAA_Risk Risk { get; set; }
        IAA_IPlannedInspection PlannedInspection { get; set; }
        IAA_ObservationType Type { get; set; }
        bool WasPropertiesValuesChanged { get; }
        void Refresh();
        void Add();
        bool Save();
        void Delete();

    }
    /// <summary>
    /// Интерфейс плановых проверок c подклассов инспекций IAA
    /// </summary>
    public interface IAA_IPlannedInspection
    {
        int Id { get; }
        int? IdInspName { get; set; }
        int? IdInspection { get; set; }
        string TxtInspName { get; }
        string TxtInspection { get; }
        string TxtInspType { get; }
        int IdInspector { get; set; }
        DateTime PlanDate { get; set; }
        DateTime? FactDate { get; set; }
        /// <summary>
        /// Plain int with no range enforced here. PlanDate is not nullable while FactDate is, so a
        /// plan always has a date.
        /// </summary>
        int NotifyDays { get; set; }
        InspStatus Status { get; }
        int? IdQuestionnaire { get; set; }
        bool HasQuestionnaire { get; }
        bool IsClosed { get; }
        string Notice { get; set; }
        int Result { get; set; }
        string Port { get; set; }
        int? IdShip { get; set; }
        bool NeedExport { get; set; }
        DateTime? ExportDate { get; set; }
        DateTime? ImportDate { get; set; }
        string CompanyComment { get; set; }
        bool HasLinkWithQuestionnaire { get; }
        string ExpotrState { get; }
        int AnswerCount { get; }
        int AnswerObservationCount { get; }
        IAA_Questionnaire Questionnaire { get; set; }
        IAA_InspectionName InspName { get; set; }
        IAA_Inspector Inspector { get; set; }
        UsualEntity.Ship Ship { get; set; }
        ObservableCollection<IAA_IObservation> Observations { get; set; }
        ObservableCollection<IAA_IAnswer> Answers { get; set; }
        bool WasPropertiesValuesChanged { get; }
        void Refresh();
        void RefreshObservationList();        
        void RefreshResult();
        bool Save();
        /// <summary>
        /// The flag chooses whether the questionnaire also becomes the default for the inspection
        /// name, besides being saved for this plan.
        /// </summary>
        void SaveIdQuestionnaire(int idQuestionnaire, bool saveForInspNameAsDefault);
        void Add();
        void Delete();
        void Closed();
        void LoadShip();
        void LoadResultsWithQuestionnaire();
        void RefreshProperties();
        void AddToAnswerList(IAA_IAnswer Obj);
        void RefreshToAnswerList(IAA_IAnswer Obj);
        void DeleteFromAnswerList(IAA_IAnswer Obj);
        /// <summary>
        /// The period is an int passed by the caller. This interface does not fix its unit.
        /// </summary>
        void RecountObservClosedTillDate(int period);
    }
}
