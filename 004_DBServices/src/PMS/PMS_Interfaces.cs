/*
 * Declares the contracts PMS entities take on, most of them marker interfaces that
 * PMS_ChangingEntity tests with "is" rather than calls through. They decide an entity's manager
 * and export direction, whether it carries a ship id, whether proposals to modify it are removed
 * with it, and whether an old copy is loaded. The other interfaces describe records that own file
 * or spare links, and the enums hold job, file-owner and requisition states.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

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

        void ComplateFileInfoBeforAdding(PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod);
        /// <summary>
        /// The overload with a ref list lets several calls share one list of ship file records.
        /// </summary>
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
        /// Both lists are passed by ref, so one pair of spare and file lists can be shared across
        /// calls on several records.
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
        /// <summary>
        /// Implementing this interface sets the owned-by-ship flag of Specificity. IdShip is the
        /// ship handed to the remove command when a PMS_ChangingEntity is deleted; entities without
        /// this interface pass null.
        /// </summary>
        int? IdShip
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Implementing it makes Specificity count the entity as going both to the company and to the
    /// ship, so both sides manage it with two-way exchange. It also lets HasProposeItemOnCreate be
    /// true while the record is Waiting.
    /// </summary>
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
        /// In PMS_ChangingEntity this runs in a transaction: it sets the record state to Normal,
        /// then calls the given delegate with updateOnlyIfRequired false before saving.
        /// </summary>
        void Accept(PMS_ChangingEntity.UpdateChangeInfoForEntity UpdateChangeInfo);
        void Delete();
    }
    /// <summary>
    /// When an entity implements this, its CheckForDelete also loads and deletes its modify
    /// proposals. LoadProposeItemsOnModify fills the collection only when HasProposeItemOnModify is
    /// true.
    /// </summary>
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
    /// <summary>
    /// Members have no explicit numbers, so their order sets their values from 0 to 3; reordering
    /// them changes the values.
    /// </summary>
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
    /// Numbering starts at 1 and ends with None at 5, so default(JobStatus) is 0, which matches no
    /// member.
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
        /// <summary>
        /// In the spare-part copy, Clear sets every kept value to null, which there marks a value
        /// as unchanged.
        /// </summary>
        void Clear();
    }
    public interface PMS_ICouldHaveOldCopy
    {
        PMS_IOldCopy OldCopy
        {
            get;
            set;
        }
        /// <summary>
        /// PMS_ChangingEntity.LoadCopy calls this only when OldCopy is still null and the change
        /// record reports the copy as current for the given period. It then stores the result in
        /// OldCopy.
        /// </summary>
        PMS_IOldCopy GetCurrnetOldCopy();
    }
}
namespace DBServices.PMS.Requisition
{
    /// <summary>
    /// Values skip 2 to 4, and default(RequisitionStatus) is Creating.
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
