/*
 * Wraps a dms_DocumentTitle entity row as a change-tracked object. Property setters write through
 * to the wrapped entity and raise change notifications, and every constructor passes EntitySetName
 * to the ChangingEntity base. Each static query opens its own MainContext, reads titles filtered
 * by partition, and wraps the rows before the context is disposed. Deleting a title removes its
 * documents and then its file records through the same shared list of used contexts, and only then
 * calls the base delete. IsExistDocInPartitionWithSameNumber lets callers check that a number is
 * unique within a partition.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Metadata.Edm;
using System.Linq;
using System.Data;
using DBServices.EDM;
using DBServices.UsualEntity;
namespace DBServices.DMS
{
    public class DMS_DocumentTitle : ChangingEntity<dms_DocumentTitle>
    {
        #region Свойства
        /// <summary>
        /// The base class receives this set name from every constructor, so it must match the
        /// ObjectSet name on MainContext that createContextAndEntity queries.
        /// </summary>
        internal static string EntitySetName { get { return "dms_DocumentTitles"; } }
        internal static string EntityName { get { return "dms_DocumentTitle"; } }


        public string Name_rus { get { return  _entity.Name_rus; } set { _entity.Name_rus = value; RaisePropertyChanged(() => Name_rus); } }
        public string Name_en { get { return _entity.Name_en; } set { _entity.Name_en = value; RaisePropertyChanged(() => Name_en); } }
        public string Number { get { return _entity.Number; } set { _entity.Number = value; RaisePropertyChanged(() => Number); } }
        public string FormNumber { get { return _entity.FormNumber; } set { _entity.FormNumber = value; RaisePropertyChanged(() => FormNumber); } }
        public int IdPartition { get { return _entity.IdPartition; } set { _entity.IdPartition = value; RaisePropertyChanged(() => IdPartition); } }
        public int? Notification { get { return _entity.Notification; } set { _entity.Notification = value; RaisePropertyChanged(() => Notification); } }

        
        private DMS_Partition _Partition;
        public DMS_Partition Partition
        {
            get
            {
                // The wrapper is built lazily and only when the relationship is already loaded;
                // otherwise the getter returns null and does not trigger a load. Setting Partition
                // replaces only this cached wrapper and leaves IdPartition on the entity
                // unchanged.
                if (_Partition == null && _entity.dms_PartitionReference.IsLoaded) _Partition = new DMS_Partition(_entity.dms_Partition);
                return _Partition;
            }
            set { _Partition = value; RaisePropertyChanged(() => Partition); }
        }
        #endregion

        #region Свойства для работы с контекстами

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.dms_DocumentTitle; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            // A new descriptor is built on each read: company-managed, one-way export/import, not
            // owned by a ship.
            get
            {
                var manager = ChangingEntitySpecificity.Manager.Company;
                var exportimportType = ChangingEntitySpecificity.ExportImportType.OneWay;
                bool isOwnedByShip = false;
                return new ChangingEntitySpecificity(manager, exportimportType, isOwnedByShip);
            }
        }
        #endregion


        #region Конструкторы

        public DMS_DocumentTitle() : base(EntitySetName) { }
        public DMS_DocumentTitle(Int32 id): base(EntitySetName, id) { }
        internal DMS_DocumentTitle(dms_DocumentTitle entity): base(EntitySetName, entity) { }
        internal DMS_DocumentTitle(dms_DocumentTitle entity, MainContext context) : base(EntitySetName, entity, context) { }

        #endregion

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // The change-info record is included so it arrives with the title. Single throws when
            // no row has this id.
            _entity = _context.dms_DocumentTitles.Include(UsualEntity.ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<dms_DocumentTitle> GetNewChangingIC_EntityObject()
        {
            return new DMS_DocumentTitle();
        }

        /// <summary>
        /// The same listUsedContext is passed by reference to every step so that each delete can
        /// add the contexts it uses. Dependent documents go first, then file records, and the title
        /// row itself is deleted last by the base call.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            List<DMS_Document> docs = DMS_Document.GetAllByDocumentTitle(Id);
            foreach (DMS_Document doc in docs)
            {
                doc.DeleteWithImitatorInTransact(ref listUsedContext);
            }

            List<DMS_DocumentTitleFileInfo> files = DMS_DocumentTitleFileInfo.GetFilesForDocumentTitle(Id);
            foreach (DMS_DocumentTitleFileInfo file in files)
            {
                file.DeleteWithImitatorInTransact(ref listUsedContext);
            }

            base.DeleteInTransact(ref listUsedContext);
        }

        #region Получение из базы


        /// <summary>
        /// Get all document titles with their files count
        /// </summary>
        public static Dictionary<DMS_DocumentTitle, int> GetAllWithFilesCount(bool isVesselDocumentation)
        {
            Dictionary<DMS_DocumentTitle, int> listWithFilesCount = new Dictionary<DMS_DocumentTitle, int>();

            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<dms_DocumentTitle> query = context.dms_DocumentTitles;
                if(isVesselDocumentation)
                    query = query.Where(item => item.dms_Partition.IsForVesselDocumentation);
                else
                    query = query.Where(item => !item.dms_Partition.IsForVesselDocumentation);

                // The file count is computed only for vessel documentation; titles in other
                // partitions are reported with 0 files. The partition is selected in the same
                // query as the title.
                var docTitlesWithFilesCount = query
                    .Select(i => new
                    {
                        docTitleEntity = i,
                        docTitlePartition = i.dms_Partition,
                        filesCount = isVesselDocumentation ? i.dms_DocumentTitle_Files.Count : 0
                    });

                // The query runs while this loop enumerates it, inside the using block and before
                // the context is disposed.
                foreach (var record in docTitlesWithFilesCount)
                    listWithFilesCount.Add(new DMS_DocumentTitle(record.docTitleEntity), record.filesCount);

            }

            return listWithFilesCount;
        }

        public static List<DMS_DocumentTitle> GetAllByPartition(int idPartition)
        {
            List<DMS_DocumentTitle> result = new List<DMS_DocumentTitle>();

            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<dms_DocumentTitle> list = context.dms_DocumentTitles.Where(item=>item.IdPartition==idPartition);
                // Enumerating here runs the query while the context is still open; the wrappers
                // are created from entities that this context loaded.
                foreach (var item in list)
                    result.Add(new DMS_DocumentTitle(item));
            }
            return result;
        }
        public static bool IsAnyExistInPartition(int partitionId)
        {
            using (MainContext context = CreateCurrentContext())
            {
                return context.dms_DocumentTitles.Where(item => item.IdPartition == partitionId).Any();
            }

        }

        public static bool IsExistDocInPartitionWithSameNumber(string number, int idpartition, int idDocTitle)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // The number must match exactly, and the title with idDocTitle is excluded so that
                // an edited title is not reported as clashing with itself. For example, if title 7
                // has number "A1", calling with ("A1", its partition, 7) returns false.
                return context.dms_DocumentTitles.Where(item => item.IdPartition == idpartition).Where(item => item.Number.CompareTo(number) == 0).Where(item => item.Id != idDocTitle).Any();
            }
        }

        #endregion

        public override string ToString()
        {
            return Name_rus;
        }
    }
}
