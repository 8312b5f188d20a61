/*
 * Loads the change-info record for entities that track changes, and can also load user and
 * export/import package details for it. For entities that need a combined view, it builds a
 * TransformerChangeInfo that joins the entity's own change info with the change-info records of
 * related entities. Those related records are read through queries the entity itself supplies, run
 * in a separate short-lived context. The first LoadChangeInfo overload relies on the second to
 * make sure ChangeInfo is set before the optional details are requested.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.Base_Entity.ChEntities
{
    static class ChangeInfoLoader
    {
        public static void LoadChangeInfo<ChEntity>(ChEntity _entity, bool loadUsersInfo, bool loadLastExImPackageInfo)
            where ChEntity : MainEntity, IChangingEntity
        {
            // An IdChangeInfo of zero means there is no record to load, so nothing runs and the
            // details step below is skipped with no ChangeInfo to act on.
            if (_entity.IdChangeInfo == 0)
                return;

            LoadChangeInfo(_entity);
            // This runs only after the record has been loaded above, because it reads ChangeInfo.
            loadUsersAndExImPackageInfoIfNeed(_entity.ChangeInfo, loadUsersInfo, loadLastExImPackageInfo);
        }

        public static void LoadChangeInfo<ChEntity>(ChEntity _entity)
            where ChEntity : MainEntity, IChangingEntity
        {
            if (_entity.IdChangeInfo == 0)
                return;

            var context = _entity._currentContext;

            // A missing record is created in the entity's own current context; an existing real
            // record is left as it is.
            if (null == _entity.ChangeInfo)
            {
                _entity.ChangeInfo = new ChangeInfoRecord(_entity.IdChangeInfo, context);
                return;
            }

            // An object that reports IsImitatorOnly is detached from the context before a record
            // is built from IdChangeInfo to replace it.
            if (_entity.ChangeInfo.IsImitatorOnly)
            {
                _entity.ChangeInfo.DetachEntityFromContext(context);
                _entity.ChangeInfo = new ChangeInfoRecord(_entity.IdChangeInfo, context);
            }
        }

        /// <summary>
        /// The transformer is built once and kept on the entity. The result is false when the
        /// entity supplies no child queries, which leaves the transformer null.
        /// </summary>
        public static bool LoadTransformerChangeInfoForView(ChangingEntity entity, bool loadUsersInfo, bool loadLastExImPackageInfo)
        {
            if (entity.ChangeInfoTransformer == null)
            {
                entity.ChangeInfoTransformer = CreateTransformerChangeInfo(entity);
            }

            if (entity.ChangeInfoTransformer != null)
            {
                loadUsersAndExImPackageInfoIfNeed(entity.ChangeInfoTransformer, loadUsersInfo, loadLastExImPackageInfo);
            }

            return entity.ChangeInfoTransformer != null;
        }

        private static TransformerChangeInfo CreateTransformerChangeInfo(ChangingEntity entity)
        {
            var additionalListCI = LoadAdditionalChangeInfoListForTransformer(entity);
            if (additionalListCI == null)
                return null;

            // Both flags are false here, so no user or package details are fetched at this point;
            // the caller does that on the finished transformer.
            entity.LoadChangeInfo(false, false);

            return new TransformerChangeInfo(entity.ChangeInfo, additionalListCI);
        }

        private static List<ChangeInfoRecord> LoadAdditionalChangeInfoListForTransformer(ChangingEntity entity)
        {
            using (var context = MainEntity.CreateCurrentContext())
            {
                // A null result means the entity has no combined view, which callers see as a null
                // list.
                var childEntitiesQueries = entity.GetQueriesForEntitiesForCreatingViewTransformerChangeInfo(context);
                if (childEntitiesQueries == null)
                    return null;

                List<ChangeInfoRecord> additionalListCI = new List<ChangeInfoRecord>();
                foreach (var ch_query in childEntitiesQueries)
                {
                    // ToList runs each query while the context is still open, before the using
                    // block disposes it.
                    var ch_logRecords = ch_query.Select((i) => i.C_ChangeInfo).ToList();
                    foreach (var item in ch_logRecords)
                    {
                        ChangeInfoRecord i_ci = new ChangeInfoRecord(item);
                        additionalListCI.Add(i_ci);
                    }
                }

                return additionalListCI;
            }
        }

        private static void loadUsersAndExImPackageInfoIfNeed(IChangeInfo changeInfo, bool loadUsersInfo, bool loadLastExImPackageInfo)
        {
            if (loadUsersInfo && !changeInfo.IsFullUserInfoLoaded)
                changeInfo.LoadUsers();

            // Package details are skipped when the module reports itself as independent, even if
            // the caller asked for them.
            if (loadLastExImPackageInfo && !BaseLib.AppManager.CommonInfo.Module_IsIndependent && !changeInfo.IsFullExImInfoLoaded)
                changeInfo.LoadExImPackages();
        }
    
    }
}
