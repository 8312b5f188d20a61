/*
 * Declares the shared enums and interfaces of the data services, spread over several namespaces,
 * with no implemented logic. EntityTypeVariant gives each exchangeable entity kind a fixed integer
 * code, and IChangingEntity ties an entity to that code and to a ChangeInfoRecord that IChangeInfo
 * exposes read-only. ILoader<ChEntity> and its file-data extension IFileDataLoader work only over
 * IChangingEntity types and describe export, import and remove operations against an
 * ExportImportPackage. The EDM interfaces describe the key, entity and EntityReference shape of
 * Entity Framework objects, while IFile, IFileExportImport and IChangingEntityFileInfo describe
 * cached file entities, each extending the one before.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects.DataClasses;
using DBServices.UsualEntity;

namespace DBServices
{
    /// <summary>
    /// Members carry explicit values; an int cast to TypeItem that matches none of -101, -100 or 1
    /// still yields a TypeItem value, so code switching on it needs a default branch.
    /// </summary>
    public enum TypeItem
    {
        None   = -101,
        All    = -100,
        Specific = 1
    };
    /// <summary>
    /// Values are implicit, so Export is 0 and default(JournalType) is Export.
    /// </summary>
    public enum JournalType
    {
        Export,
        Import
    }
    /// <summary>
    /// Numbering starts at 1, so default(UnitValue) is 0, which matches no member and prints as
    /// "0".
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
    /// Values are explicit and not contiguous: 7, 14 to 23, 27 to 29 and other ranges are unused,
    /// so Enum.IsDefined returns false for them. Changing a member's number changes which member
    /// any int cast maps to.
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
        PersonServiceTime            = 106,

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
        
        dms_smsDocumentShipNotVisible = 306,

        /// <summary>
        /// The 400 range holds the inspection (hseq_) types, the 500 range the voyage and
        /// emission (mrv_) types.
        /// </summary>
        hseq_InspectionName          = 400,
        hseq_Inspector               = 401,
        hseq_Inspection              = 402,
        hseq_Observation             = 403,
        hseq_InspectionFileInfo      = 404,
        hseq_ObservationFileInfo     = 405,

        mrv_Port                     = 500,
        mrv_FuelType                 = 501,
        mrv_FuelTypeShip             = 502,
        mrv_Voyage                   = 503,
        mrv_VoyagePeriod             = 504,
        mrv_FuelTypeVoyagePeriod     = 505,
        mrv_Report_EmissionSource    = 506
    }

    /// <summary>
    /// Starts at 1 like SpecialUnitPartValue below, so the default of either enum is 0 and is not a
    /// member.
    /// </summary>
    public enum SpecialUnitValue
    {
        HourMinute       = 1,
        HourMinuteSecond = 2
    }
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
    /// Values are implicit, so Company is 0 and None is 3; default(InspectionCategory) is therefore
    /// Company, not None.
    /// </summary>
    public enum InspectionCategory {Company, FlotInner, FlotOuter, None}

    /// <summary>
    /// Интерфейс информации об изменении записи
    /// </summary>
    public interface IChangeInfo
    {
        /// <summary>
        /// Every member is read-only. Several come in pairs, one for the local side and one for the
        /// outer side: ModifyDate and ModifyDateOuter, int? IdUser and string UserOuter, int?
        /// IdUserCreator and string UserOuterCreator.
        /// </summary>
        System.DateTime? ModifyDate
        {          
            get;
        }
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
        /// Each flag sits beside a load method: IsFullUserInfoLoaded with LoadUsers and the User
        /// properties, IsFullExImInfoLoaded with LoadExImPackages and the package properties.
        /// </summary>
        bool IsFullUserInfoLoaded
        {
            get;
        }
        bool IsFullExImInfoLoaded
        {
            get;
        }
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
        /// Returns bool from an integer period and a flag; the interface fixes no rule for how they
        /// combine.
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
        /// <summary>
        /// Id and IdChangeInfo are non-nullable ints, while IDOuter is int?, so an entity can exist
        /// with no outer id.
        /// </summary>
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
        int? IDOuter
        {
            get;
            set;
        }
        EntityTypeVariant EntityType
        { get; }
        /// <summary>
        /// ChangeInfo is settable and typed as the concrete ChangeInfoRecord; ChangeInfoForViewing
        /// is get-only and typed as IChangeInfo, which has only getters besides its load methods.
        /// </summary>
        UsualEntity.ChangeInfoRecord ChangeInfo
        {
            get;
            set;
        }
        IChangeInfo ChangeInfoForViewing
        {
            get;
        }

        void LoadChangeInfo(bool loadUsersInfo, bool loadLastExImPackageInfo);
        void LoadFullChangeInfo(bool loadUsersInfo, bool loadLastExImPackageInfo);
        /// <summary>
        /// The list is passed by ref, so an implementation may assign a new list and the caller
        /// sees that list afterwards. SaveByImportInTransact returns bool where
        /// AddByImportInTransact returns nothing.
        /// </summary>
        void AddByImportInTransact(ref List<UsedContext> listUsedContext);
        bool SaveByImportInTransact(ref List<UsedContext> listUsedContext);

        void RemoveCommandExecuteInTransact(ref List<UsedContext> listUsedContext);
    }

    /// <summary>
    /// Интерфейс возможных состояний обновлений в базе смс для десктопа и мобильного
    /// </summary>
    public interface IDBUpdatedState
    {
        /// <summary>
        /// DBState and IsActualState are get-only, while version, module, package number, status
        /// and date are settable. CheckDBState returns a DBStates from a CommonProgrammInfo, and
        /// Save reports its outcome as bool.
        /// </summary>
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

        DBStates CheckDBState(BaseLib.CommonProgrammInfo programmInfo);
        bool Save();      
    }

    /// <summary>
    /// Интерфейс записи журнала обменов ИС смс типа ExImJournal<branch>_<project>
    /// </summary>
    public interface IExImJournal
    {
        /// <summary>
        /// Id has no setter here, so code working through this interface cannot assign it.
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
        /// PackageSize is a separate nullable int; nothing in the interface ties it to
        /// PackageData.Length.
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
        /// <summary>
        /// The transformer is settable; IsUsingChangeInfoCommon and the list of secondary entities
        /// for merging are get-only.
        /// </summary>
        TransformerChangeInfo ChangeInfoTransformer
        {
            get;
            set;
        }
        bool IsUsingChangeInfoCommon
        {
            get;
        }
        List<ChangingEntity> SecondaryChangingEntitiesForMerging
        {
            get;
        }
    }
}
namespace DBServices.UsualEntity
{
    /// <summary>
    /// The underlying type is stated as int and numbering starts at 1, so default(EntityState) is 0
    /// and matches no member.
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
        /// <summary>
        /// FileName, Description, FileSize, FileExtension and IdFile repeat names and types
        /// declared on IFile, so one class can satisfy both interfaces with the same properties.
        /// </summary>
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
        /// <summary>
        /// The three members describe one relation in the Entity Framework ObjectContext style: the
        /// key value, the related C_ChangeInfo object and the EntityReference that holds that
        /// related end.
        /// </summary>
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
        /// <summary>
        /// Data is a plain byte array keyed by Id, with no change-info members.
        /// </summary>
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
        /// <summary>
        /// Id, IdChangeInfo, the C_ChangeInfo object and its EntityReference form the same key,
        /// entity and reference trio as IC_FileInfoWithChangeInfoFileData, here for the main change
        /// info.
        /// </summary>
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

    /// <summary>
    /// Adds only a settable int? IDOuter to IC_LogRecordWithChangeInfo, so any entity of this kind
    /// also has Id and the change-info members.
    /// </summary>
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
        /// A decimal? Notification beside separate nullable day, month and year ints;
        /// IPMS_JobPeriodEntity below has the same shape for Period.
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

        /// <summary>
        /// Same four-member shape as IPMS_JobNotifyEntity, so shared code can handle both only
        /// through separate interfaces, as they have no common base.
        /// </summary>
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
        /// <summary>
        /// Links one owner to one file info record through two int keys; both are non-nullable, so
        /// a link always names both sides.
        /// </summary>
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
    /// ChEntity is constrained to IChangingEntity, so implementations can use Id, IDOuter,
    /// EntityType and ChangeInfo on every entity they load. Export methods come in ship and company
    /// pairs, each with a matching existence check that takes only EIArgs.
    /// </summary>
    internal interface ILoader<ChEntity> where ChEntity : IChangingEntity
    {
        List<ChEntity> GetForExportToShip(EIArgs args, EI.Export.Exporters.ExportPagenator pagenator);
        List<ChEntity> GetForExportToCompany(EIArgs args, EI.Export.Exporters.ExportPagenator pagenator);
        bool IsDataForExportToCompanyExisted(EIArgs args);
        bool IsDataForExportToShipExisted(EIArgs args);
        List<DBServices.UsualEntity.ChangeInfoRecord> CollectChangeInfoOfExportedEntity(ChEntity exportedEntity);
        ChEntity GetEntityById(int id, bool loadWithReferences);
        ChEntity GetEntityByIDOuter(int idOuter, EIArgs args, bool loadWithReferences);
        int? GetEntityIdByIDOuter(int idOuter, EIArgs args);
        bool IsEntityWithIdExisted(int id);
        /// <summary>
        /// Both import methods take a typed ImportDataSet and the ExportImportPackage being
        /// processed; neither returns a result, so failures can only surface through exceptions or
        /// state.
        /// </summary>
        void AddByImport(EI.Import.ImportDataSet<ChEntity> dataSet, DBServices.UsualEntity.ExportImportPackage package);
        void SaveByImport(EI.Import.ImportDataSet<ChEntity> dataSet, DBServices.UsualEntity.ExportImportPackage package);
        void ExecuteRemoveCommands(List<DBServices.UsualEntity.RemoveCommand> cmdList, EIArgs args, DBServices.UsualEntity.ExportImportPackage package);
    }
}
namespace DBServices.EI.EntityLoaders.ILoaders.FileData
{
    /// <summary>
    /// Extends ILoader with raw file bytes by id and with an IFileDataExportInfo built from EIArgs
    /// and an exported entity.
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
    /// Its four members have the same signatures as the matching ILoader members, so one class can
    /// implement both interfaces with a single set of methods.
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
        /// <summary>
        /// LastExportDate is a non-nullable DateTime here, unlike the DateTime? LastExportDate on
        /// IChangeInfo.
        /// </summary>
        DateTime LastExportDate
        {
            get;
            set;
        }
    }
    public interface IOwnerFile
    {
        /// <summary>
        /// IdOwner is settable, while IDOuterOwner is get-only and nullable.
        /// </summary>
        int IdOwner
        {
            get;
            set;
        }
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
        /// <summary>
        /// Mirrors IC_FileInfoWithChangeInfoFileData, but uses the ChangeInfoRecord type instead of
        /// the EDM C_ChangeInfo, and adds a load method that brings users with it.
        /// </summary>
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

        void LoadChangeInfoFileDataWithUsers();
    }

}
namespace DBServices.UsualEntity
{
    public interface IFile
    {
        /// <summary>
        /// Holds file metadata together with the byte array itself, plus load and get methods for
        /// that data.
        /// </summary>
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
        /// <summary>
        /// IsFileDataUploaded and IsFileDateLoaded are two separate flags; the interface does not
        /// state how they relate to LoadFileData or GetFileData.
        /// </summary>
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
    /// <summary>
    /// This SaveByImportInTransact returns void, while IChangingEntity declares one with the same
    /// parameters returning bool. C# cannot overload on return type alone, so a class implementing
    /// both must implement at least one of them explicitly.
    /// </summary>
    public interface IFileExportImport : IFile
    {
        void SaveByImportInTransact(ref List<UsedContext> listUsedContext);
    }
}
namespace DBServices.IRE
{
    /// <summary>
    /// Values are implicit, so CompanyAudit is 0 and is the default; this enum is separate from
    /// InspectionCategory in the DBServices namespace.
    /// </summary>
    public enum InspectionType
    {
        CompanyAudit,
        ShipInspection
    }
}
