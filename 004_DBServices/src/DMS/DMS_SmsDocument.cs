using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

using EntityObject = System.Data.Objects.DataClasses.EntityObject;
using EDM = DBServices.EDM;

using DBServices.UsualEntity;

namespace DBServices.DMS
{
    /// <summary>
    /// Реализует документ, с которым работает подсистема "Учет Sms-документов"
    /// </summary>
    public class DMS_SmsDocument : ChangingEntity<EDM.dms_smsDocument>
    {
        internal new static string EntitySetName { get { return "dms_smsDocuments"; } }
        internal new static string EntityName { get { return "dms_smsDocument"; } }

        #region fileds
        /// <summary>
        /// Наименование на русском
        /// </summary>	
        public string Name_rus
        {
            get { return _entity.Name_rus; }
            set
            {
				_entity.Name_rus = value;
                RaisePropertyChanged(() => this.Name_rus);				
            }
        }
   
        /// <summary>
        /// Наименование на английском
        /// </summary>	
        public string Name_en
        {
            get { return _entity.Name_en; }
            set
            {
				_entity.Name_en = value;
                RaisePropertyChanged(() => this.Name_en);				
            }
        }
   
        /// <summary>
        /// Номер
        /// </summary>	
        public string Number
        {
            get { return _entity.Number; }
            set
            {
				_entity.Number = value;
                RaisePropertyChanged(() => this.Number);				
            }
        }
   
        public int IdSmsPartition
        {
            get { return _entity.IdSmsPartition; }
            set
            {
				_entity.IdSmsPartition = value;
                RaisePropertyChanged(() => this.IdSmsPartition);				
            }
        }

        DMS_SmsPartition _SmsPartition = null;

        /// <summary>
        /// Раздел
        /// </summary>
        public DMS_SmsPartition SmsPartition
        {
            get
            {
                // The partition is built only if the reference was already loaded; otherwise this
                // stays null and no lazy query is made. A value set through the setter is kept and
                // takes precedence.
                if (_SmsPartition == null && _entity.dms_smsPartitionReference.IsLoaded)
                    _SmsPartition = new DMS_SmsPartition(_entity.dms_smsPartition);

                return _SmsPartition;
            }
            set
            {
                _SmsPartition = value; 
                RaisePropertyChanged(() => SmsPartition);
            }
        }
        #endregion fileds


        private DMS_SmsChangeDocument _LastChangeData = null;
                
        public DMS_SmsChangeDocument LastChangeData
        {
            get { return _LastChangeData; }
            set
            {
                _LastChangeData = value;

                RaisePropertyChanged(() => LastChangeData);
            }
        }

        int _FilesCount = 0;

        /// <summary>
        /// Количество файлов
        /// </summary>
        public int FilesCount
        {
            get { return _FilesCount; }
            // Set only by GetAll, and only when the count was requested; otherwise it stays 0 even
            // when files exist.
            private set
            {
                _FilesCount = value;
            }
        }

        List<DMS_SmsDocumentFileInfo> _Files = null;

        /// <summary>
        /// Список файлов
        /// </summary>
        public List<DMS_SmsDocumentFileInfo> Files
        {
            get { return _Files; }
            set
            {
                _Files = value;

                RaisePropertyChanged(() => this.Files);
            }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.dms_smsDocument; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                // Managed by the company and exported one way only, so ships receive documents but
                // never send changes back.
                ChangingEntitySpecificity.Manager manager = ChangingEntitySpecificity.Manager.Company;
                ChangingEntitySpecificity.ExportImportType exportImportType = ChangingEntitySpecificity.ExportImportType.OneWay;
                bool isOwnedByShip = false;                

                return new ChangingEntitySpecificity(manager, exportImportType, isOwnedByShip);
            }
        }       

        public DMS_SmsDocument()
            : base(EntitySetName)
        {
        }

        public DMS_SmsDocument(int id)
            : base(EntitySetName, id)
        {
        }

        internal DMS_SmsDocument(EDM.dms_smsDocument entity)
            : base(EntitySetName, entity)
        {
        }

        internal DMS_SmsDocument(EDM.dms_smsDocument entity, EDM.MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.dms_smsDocuments.Include(UsualEntity.ChangeInfoRecord.EntityName).Where(item => item.Id == id).Single();
        }

        internal override ChangingEntity<EDM.dms_smsDocument> GetNewChangingIC_EntityObject()
        {
            return new DMS_SmsDocument();
        }     

        /// <summary>
        /// Удаляет эту записи из базы в рамках одной транзакции. Работает в двух контекстах. 
        /// В исходном контексте объект должен быть завершен (EntityState.Unchanged), не обязательно с дочерними. Если объект можно удалить по ограничениям целостности (удаление вместо установки в null), то это делает тоже в исходном контексте.
        /// 
        /// Список контекстов (параметр) определяет каким контекстом пользоваться.
        /// Если в списке уже задан контекст созданный с исходным контекстом в одной транзакции, то им и пользуется, в противном случае: создает новый контекст, 
        /// создает транзакцию, добавляет ее контекст и исходный в результирующий параметр list.
        /// Транзакцию НУЖНО завершать этим методом!  
        /// </summary>
        /// <param name="listUsedContext"></param>
        internal override void DeleteInTransact(ref List<UsualEntity.UsedContext> listUsedContext)
        {
            // События снижения и т.д.
            List<DMS_SmsChangeDocument> lstChange = DMS_SmsChangeDocument.GetAllByIdDoc(Id);

            // Children are deleted first within the shared transaction: change events, file links,
            // then hidden-ship rows. The document row comes last, so no child is left pointing at
            // a deleted document.
            foreach (DMS_SmsChangeDocument change in lstChange)
                change.DeleteWithImitatorInTransact(ref listUsedContext);

            // Файлы
            List<DMS_SmsDocumentFileInfo> lstFiles = DMS_SmsDocumentFileInfo.GetFilesForDocument(Id);           

            foreach (DMS_SmsDocumentFileInfo file in lstFiles)
                file.DeleteWithImitatorInTransact(ref listUsedContext);

            // Ссылки на несуществующие судна
            List<DMS_SmsDocumentShipNotVisible> lstref = DMS_SmsDocumentShipNotVisible.GetAllByIdDoc(Id);           

            foreach (DMS_SmsDocumentShipNotVisible value in lstref)
                value.DeleteWithImitatorInTransact(ref listUsedContext);

            // Deletes the document itself, reusing or extending the contexts collected in
            // listUsedContext.
            base.DeleteInTransact(ref listUsedContext);
        }       

        /// <summary>
        /// Получить все документы
        /// </summary>
        /// <param name="loadLastChanges">Нужно ли получать последние изменения</param>
        /// <param name="needCountFiles">Нужно ли получать количество файлов</param>
        /// <returns>Cписок документов</returns>
        public static List<DMS_SmsDocument> GetAll(bool loadLastChanges, bool needCountFiles)
        {
            List<DMS_SmsDocument> lstResult = new List<DMS_SmsDocument>();

            using (EDM.MainContext context = CreateCurrentContext())
            {
                // Получим ИД документов не видимых в модуле судна, если он вообще запущен(+ так как объекты в модуле судна видимые тоже нужно получить, то запускаем проверку)
                List<int> IdDocList_NotVisible = new List<int>();
                // Hiding per ship applies only in the ship module; in the company module the list
                // stays empty and all documents are returned.
                if (BaseLib.AppManager.CommonInfo.Module_IsShip)
                {
                    IdDocList_NotVisible = DMS_SmsDocumentShipNotVisible.GetDocumentsIdByShipNotVisible();
                }               

                var c = context.dms_smsDocuments
                    .Where(f => !IdDocList_NotVisible.Contains(f.Id))
                    .Select(i => new
                    {
                        doc = i,
                        
                        // Если задано - грузим последнее событие
                        lastChanges = loadLastChanges
                            ? i.dms_smsChangeDocuments.OrderByDescending(j => BaseLib.AppManager.CommonInfo.Module_IsShip ? j.IDOuter : (int?)j.Id).FirstOrDefault() 
                            : null,

                        // Если задано - грузим количество файлов
                        filesCount = needCountFiles 
                            ? i.dms_smsDocument_Files.Count 
                            : 0,

                        // Раздел
                        partition = i.dms_smsPartition 
                    });

                // Enumerating runs the query while the context is open; the wrappers are built
                // before it is disposed.
                foreach (var i in c)
                {
                    DMS_SmsDocument j = new DMS_SmsDocument(i.doc);

                    if (i.lastChanges != null)
                        j.LastChangeData = new DMS_SmsChangeDocument(i.lastChanges);

                    // The partition is always assigned, even when it is null, and this overrides
                    // the lazy lookup in the getter.
                    j.SmsPartition = new DMS_SmsPartition(i.partition);

                    j.FilesCount = i.filesCount;

                    lstResult.Add(j);
                }
            }

            return lstResult;
        }


        /// <summary>
        /// Получить список всех документов в указанном разделе
        /// </summary>
        /// <param name="idPartition">Раздел в котором нужно получить список документов</param>
        /// <returns>Список документов</returns>
        public static List<DMS_SmsDocument> GetAllByPartition(int idPartition)
        {
            List<DMS_SmsDocument> lstResult = new List<DMS_SmsDocument>();

            using (EDM.MainContext context = CreateCurrentContext())
            {
                // Получим ИД документов не видимых в модуле судна, если он вообще запущен(+ так как объекты в модуле судна видимые тоже нужно получить, то запускаем проверку)
                List<int> IdDocList_NotVisible = new List<int>();
                if (BaseLib.AppManager.CommonInfo.Module_IsShip)
                {
                    IdDocList_NotVisible = DMS_SmsDocumentShipNotVisible.GetDocumentsIdByShipNotVisible();
                }

                // Includes the partition, so SmsPartition on the results can be read without
                // another query.
                IQueryable<EDM.dms_smsDocument> c = context.dms_smsDocuments.Include(DMS_SmsPartition.EntityName);
                c = c.Where(item => item.IdSmsPartition == idPartition);
                c = c.Where(item => !IdDocList_NotVisible.Contains(item.Id));
                
                foreach (var i in c)
                    lstResult.Add(new DMS_SmsDocument(i));

            }

            return lstResult;
        }

        public static List<DMS_SmsDocumentFileInfo> GetFilesById(int id)
        {
            List<DMS_SmsDocumentFileInfo> result = new List<DMS_SmsDocumentFileInfo>();

            // This context is not disposed: the returned file objects keep it and use it.
            var context = CreateCurrentContext();

            var files = context.dms_smsDocument_Files
                .Where(i => i.IdSmsDocument == id)
                .Select(i => i.dms_FileInfo);

            foreach (var file in files)
            {
                result.Add(new DMS_SmsDocumentFileInfo(file, context));
            }            
            
            return result;
        }

        public static bool IsAnyExistInPartition(int partitionId)
        {
            using (EDM.MainContext context = CreateCurrentContext())
            {
                return context.dms_smsDocuments
                    .Where(item => item.IdSmsPartition == partitionId)
                    .Any();
            }
        }

        /// <summary>
        /// Есть ли документ с указанным номером в разделе.
        /// </summary>
        /// <returns></returns>
        public static bool IsExistDocInPartitionWithSameNumber(string number, int idpartition, int idDoc)
        {
            using (EDM.MainContext context = CreateCurrentContext())
            {
                var query = context.dms_smsDocuments
                    .Where(item => item.IdSmsPartition == idpartition)
                    .Where(item => item.Number.CompareTo(number) == 0)
                    .Where(item => item.Id != idDoc);

                return query.Any();
            }
        }   
         
        public override string ToString()
        {            
            // Returns null when Name_rus is null.
            return Name_rus;
        }
    }
}
