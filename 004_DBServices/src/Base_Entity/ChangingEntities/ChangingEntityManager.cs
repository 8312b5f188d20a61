using System;
using System.Collections.Generic;
using System.Data.Objects;
using BaseLib;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices
{
    /// <summary>
    /// Записи об изменениях: создание для новой сущности, отметка изменения текущим пользователем,
    /// имитаторы записей и команды удаления в общей транзакции.
    /// </summary>
    public static class ChangingEntityManager
    {
        static int? CurrentUserId { get { return AppManager.CurrentUser != null ? AppManager.CurrentUser.Id : (int?)null; } }

        /// <summary>
        /// A new record made now by the current user, in the Normal state.
        /// </summary>
        public static ChangeInfoRecord CreateChangeInfoForEntity(IChangingEntity entity)
        {
            DateTime now = DateTime.Now;
            return new ChangeInfoRecord
            {
                CreateDate = now,
                ModifyDate = now,
                IdUserCreator = CurrentUserId,
                IdUser = CurrentUserId,
                State = UsualEntity.EntityState.Normal
            };
        }

        /// <summary>Gives a new entity its new change-info record</summary>
        public static void SetChangeInfoForNewEntity(IChangingEntity entity)
        {
            entity.ChangeInfo = CreateChangeInfoForEntity(entity);
        }

        /// <summary>Marks the record as modified now by the current user</summary>
        public static void UpdateChangeInfo(ChangeInfoRecord changeInfo)
        {
            if (changeInfo == null) return;
            changeInfo.ModifyDate = DateTime.Now;
            changeInfo.IdUser = CurrentUserId;
        }

        public static ChangeInfoRecord CreateChangeInfoImitator(int idChangeInfo)
        {
            return ChangeInfoRecord.CreateImitator(idChangeInfo);
        }

        public static ChangeInfoRecord CreateChangeInfoImitator(IChangingEntity entity)
        {
            return CreateChangeInfoImitator(entity.IdChangeInfo);
        }

        /// <summary>
        /// Marks the entity's record modified and saves it (through an imitator when it is not
        /// loaded), in the transaction of listUsedContext.
        /// </summary>
        public static void UpdateAndSaveChangeInfoInTransact(ChangingEntity entity, ref List<UsedContext> listUsedContext)
        {
            ChangeInfoRecord changeInfo = entity.ChangeInfo;
            if (changeInfo == null || changeInfo.GetContext() == null)
            {
                changeInfo = CreateChangeInfoImitator(entity.IdChangeInfo);
                changeInfo.AttachEntityToNewContext();
                listUsedContext.Add(new UsedContext(changeInfo.GetContext(), true));
            }
            UpdateChangeInfo(changeInfo);
            changeInfo.SaveInTransact(ref listUsedContext);
        }

        public static void AddRemoveCommandInTransact(RemoveCommand command, ref List<UsedContext> listUsedContext)
        {
            if (command != null) command.AddInTransact(ref listUsedContext);
        }
    }
}
