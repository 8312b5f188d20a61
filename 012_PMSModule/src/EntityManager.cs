/*
 * Handles entities that wait for company acceptance: it loads them for the current ship, counts
 * them per ship, and accepts, rejects or reloads single entities. Every query is scoped by the
 * ship and by Shared.Module.UserAccess.AvailableIDPartitions, so results depend on that shared
 * module state. Failures never reach callers as exceptions. Loading, accepting, rejecting and
 * reloading show a user message and return false or null, while counting only writes a log entry
 * and returns 0.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using DBServices.PMS;
using BaseLib;
using UIMessager.Services.Message;


namespace PMSModule
{
    class EntityManager
    {
        /// <summary>
        /// Fills six out lists with the waiting objects, jobs, spares and files of
        /// Shared.Module.CurrentShipId within the given partition; returns true only if all six
        /// queries succeed.
        /// </summary>
        public static bool LoadWaitingEntities(
            DBServices.EntityItem<PMS_Partition> partition,
            out ObservableCollection<PMS_Object> objList,
            out ObservableCollection<PMS_Job> jobList,
            out ObservableCollection<PMS_Object_Spare> objSpareList,
            out ObservableCollection<PMS_Object_File> objFileList,
            out ObservableCollection<PMS_Job_Spare> jobSpareList,
            out ObservableCollection<PMS_Job_File> jobFileList)
        {
            // Out parameters must be assigned before any query can throw; if a later query fails,
            // lists already loaded stay set and the rest stay null.
            objList = null;
            jobList = null;
            objSpareList = null;
            objFileList = null;
            jobSpareList = null;
            jobFileList = null;

            try
            {
                objList = PMS_Object.GetWaitingForShip(Shared.Module.CurrentShipId, partition, Shared.Module.UserAccess.AvailableIDPartitions);
                jobList = PMS_Job.GetWaitingForShip(Shared.Module.CurrentShipId, partition, Shared.Module.UserAccess.AvailableIDPartitions);
                // Spare and file queries are wrapped into new ObservableCollection instances,
                // while object and job queries are assigned as returned.
                objSpareList = new ObservableCollection<PMS_Object_Spare>(PMS_Object_Spare.GetWaitingForShip(Shared.Module.CurrentShipId, partition, Shared.Module.UserAccess.AvailableIDPartitions));
                objFileList = new ObservableCollection<PMS_Object_File>(PMS_Object_File.GetWaitingForShip(Shared.Module.CurrentShipId, partition, Shared.Module.UserAccess.AvailableIDPartitions));
                jobSpareList = new ObservableCollection<PMS_Job_Spare>(PMS_Job_Spare.GetWaitingForShip(Shared.Module.CurrentShipId, partition, Shared.Module.UserAccess.AvailableIDPartitions));
                jobFileList = new ObservableCollection<PMS_Job_File>(PMS_Job_File.GetWaitingForShip(Shared.Module.CurrentShipId, partition, Shared.Module.UserAccess.AvailableIDPartitions));
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex);
                return false;
            }
        }

        /// <summary>
        /// Sums the six waiting-entity counts for the given ship, e.g. 2 objects, 1 job and 3 files
        /// give 6.
        /// </summary>
        public static int GetCountOfWaitingEntities(DBServices.UsualEntity.Ship ship)
        {
            try
            {
                var res = PMS_Object.GetCountOfWaitingForShip(ship.ID, Shared.Module.UserAccess.AvailableIDPartitions) +
                             PMS_Job.GetCountOfWaitingForShip(ship.ID, Shared.Module.UserAccess.AvailableIDPartitions) +
                             PMS_Object_Spare.GetCountOfWaitingForShip(ship.ID, Shared.Module.UserAccess.AvailableIDPartitions) +
                             PMS_Object_File.GetCountOfWaitingForShip(ship.ID, Shared.Module.UserAccess.AvailableIDPartitions) +
                             PMS_Job_Spare.GetCountOfWaitingForShip(ship.ID, Shared.Module.UserAccess.AvailableIDPartitions) +
                             PMS_Job_File.GetCountOfWaitingForShip(ship.ID, Shared.Module.UserAccess.AvailableIDPartitions);
                return res;
            }
            catch (Exception ex)
            {
                // A failure is only logged, so a result of 0 can mean either no waiting entities
                // or a failed count.
                BaseLib.AppManager.WriteLog(ex, "Inner exeption: calculate waiting entities failed.");
                return 0;
            }
        }

        /// <summary>
        /// Accepts the entity and returns true; any exception is shown to the user as a loading
        /// error and yields false.
        /// </summary>
        public static bool Accept(PMS_IRequiredAcceptByCompanyInFact entity)
        {
            try
            {
                // UpdateChangeInfo is passed as a callback for the entity to invoke during
                // acceptance rather than being called here.
                entity.Accept(PMSModuleManager.UpdateChangeInfo<DBServices.PMS_IChangingEntityExpansion>);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex);
                return false;
            }
        }

        /// <summary>
        /// Asks the user to confirm the rejection, records a removing command for the entity's type
        /// and deletes it; answering No returns false and leaves the entity untouched.
        /// </summary>
        public static bool Reject(PMS_IRequiredAcceptByCompanyInFact entity)
        {
            try
            {
                // Objects take their own path: the removing command is passed as a callback to
                // Delete, and the method returns before the shared entity.Delete() call below.
                if (entity is PMS_Object)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmRejectObject) == MessageBoxResult.No)
                        return false;
                    (entity as PMS_Object).Delete(PMSModuleManager.CreateRemovingCommandAsResultOfReject<PMS_Object>);
                    return true;
                }
                // Job, spare and file branches are an else-if chain, so each entity records at
                // most one removing command before the common delete.
                if (entity is PMS_Job)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmRejectJob) == MessageBoxResult.No)
                        return false;
                    PMSModuleManager.CreateRemovingCommandAsResultOfReject(entity as PMS_Job);
                }
                else if (entity is PMS_IRefSpare)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmRejectSpare) == MessageBoxResult.No)
                        return false;
                    // The ship id comes from the spare's owner; if that owner is not a
                    // PMS_IIsOwnedByShip, the null result throws and is reported as a removing
                    // error.
                    PMSModuleManager.CreateRemovingCommandAsResultOfReject((DBServices.PMS_IChangingEntityExpansion)entity, ((entity as PMS_IRefSpare).Owner as PMS_IIsOwnedByShip).IdShip);
                }
                else if (entity is PMS_IRefFile)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmRejectFile) == MessageBoxResult.No)
                        return false;
                    PMSModuleManager.CreateRemovingCommandAsResultOfReject((DBServices.PMS_IChangingEntityExpansion)entity, ((entity as PMS_IRefFile).Owner as PMS_IIsOwnedByShip).IdShip);
                }

                // An entity matching none of the branches above reaches this delete with no
                // confirmation and no removing command.
                entity.Delete();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Removing, ex);
                return false;
            }
        }

        /// <summary>
        /// Builds a fresh instance of the same entity from its Id and loads its import/export
        /// packages; returns null when the type is not handled or loading fails.
        /// </summary>
        public static PMS_IRequiredAcceptByCompanyInFact ReloadForAccept<Entity>(Entity sourceEntity) where Entity : PMS_IRequiredAcceptByCompanyInFact
        {
            try
            {
                PMS_IRequiredAcceptByCompanyInFact newEntity = null;
                // The checks are independent ifs, so if several types matched, the last one would
                // win.
                if (sourceEntity is PMS_Object)
                    newEntity = new PMS_Object(sourceEntity.Id);
                if (sourceEntity is PMS_Job)
                    newEntity = new PMS_Job(sourceEntity.Id);
                if (sourceEntity is PMS_Object_Spare)
                {
                    var spare = new PMS_Object_Spare(sourceEntity.Id);
                    // The reloaded spare or file is built only from its Id, so its owner is copied
                    // from the source entity.
                    spare.Owner = (sourceEntity as PMS_Object_Spare).Owner;
                    newEntity = spare;
                }
                if (sourceEntity is PMS_Object_File)
                {
                    var file = new PMS_Object_File(sourceEntity.Id);
                    file.Owner = (sourceEntity as PMS_Object_File).Owner;
                    newEntity = file;
                }
                if (sourceEntity is PMS_Job_Spare)
                {
                    var spare = new PMS_Job_Spare(sourceEntity.Id);
                    spare.Owner = (sourceEntity as PMS_Job_Spare).Owner;
                    newEntity = spare;
                }
                if (sourceEntity is PMS_Job_File)
                {
                    var file = new PMS_Job_File(sourceEntity.Id);
                    file.Owner = (sourceEntity as PMS_Job_File).Owner;
                    newEntity = file;
                }
                // Packages are loaded only when a type matched, so an unhandled type returns null
                // without touching ChangeInfo.
                if (newEntity != null)
                    newEntity.ChangeInfo.LoadExImPackages();
                return newEntity;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex);
                return null;
            }
        }
    }
}
