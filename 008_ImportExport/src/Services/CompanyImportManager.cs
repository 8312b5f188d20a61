/*
 * Opens a zipped packet file, checks its hash against the company name, deserializes the
 * ShipPacket XML inside it, and then confirms that the company and ship match local data. Only
 * when every check passes is the context manager created, so Import, CheckQuestionnaires and
 * SavePacketToJournal expect IsValidFile to be true. Import first updates inspectors, then writes
 * the packet's ShipInnerInspections into IAA_InspectionFlotOuter records, then writes its
 * ShipOuterInspections into IAA_InspectionFlotInner records, and finally saves. The save stamps
 * today's date, which SavePacketToJournal then records along with the raw packet bytes, so the
 * journal call belongs after Import.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using ImportExport.Entities.Import;
using DBServices;
using DBServices.UsualEntity;
using DBServices.IAA;
using BaseLib;

namespace ImportExport.Services
{
    public class CompanyImportManager
    {
        /// <summary>
        /// Stays None on success. CorruptedPacket covers both a failed hash check and a
        /// company-name mismatch, and IncorrectShip means no local ship matched the packet's name
        /// and IMO.
        /// </summary>
        public enum BadPacketReasonType
        {
            None,
            IncorrectShip,
            CorruptedPacket
        }

        public bool IsValidFile
        {
            get
            {
                return _isValidFile;
            }
        }

        /// <summary>
        /// Null whenever the file failed validation.
        /// </summary>
        public ShipPacket Packet;
        public BadPacketReasonType BadPacketReason = BadPacketReasonType.None;

        /// <summary>
        /// Set by CheckPacket. It feeds the context constructor, the journal entry, and the IdShip
        /// of newly added answers.
        /// </summary>
        Ship _ship;
        IAA_ContextCompanyImportManager _contextImportManager;

        bool _isValidFile = false;
        /// <summary>
        /// Holds default(DateTime) until SaveImportChanges runs.
        /// </summary>
        DateTime _importDate;

        string _packetName;
        /// <summary>
        /// Decompressed packet bytes, kept only for the journal entry.
        /// </summary>
        byte[] _data;
        /// <summary>
        /// Size of the archive on disk, not of the decompressed packet.
        /// </summary>
        int _packetFileSize;

        public CompanyImportManager(string path)
        {
            FileInfo fi = new FileInfo(path);
            // FileInfo.Length throws FileNotFoundException for a missing path, before any
            // validation runs.
            _packetFileSize = (int)fi.Length;            

            _isValidFile = ZipManager.CheckHash(path, Module.PACKET_FILE_NAME, Module.PACKET_HASH_FILE_NAME, AppManager.CommonInfo.CompanyName);

            if (_isValidFile)
            {
                MemoryStream ms = ZipManager.GetFileFromArchive(path, Module.PACKET_FILE_NAME, true);
                
                XmlSerializer mySerializer = new
                XmlSerializer(typeof(ShipPacket));

                Packet = (ShipPacket)mySerializer.Deserialize(ms);
                // MemoryStream.ToArray returns the whole buffer regardless of Position, so reading
                // it after deserialization still captures every byte.
                _data = ms.ToArray();

                ms.Close();
            }
            else
            {
                BadPacketReason = BadPacketReasonType.CorruptedPacket;
                Packet = null;
                _data = null;

                // Returning here skips CheckPacket, which would otherwise dereference the null
                // Packet.
                return;
            }

            // CheckPacket sets BadPacketReason itself when it fails.
            if (!CheckPacket())
            {
                _isValidFile = false;
                Packet = null;
                _data = null;
            }
            else
            {
                _packetName = Path.GetFileName(path);
                // Created only for a fully valid packet. Import and CheckQuestionnaires use this
                // context without a null check.
                _contextImportManager = new IAA_ContextCompanyImportManager(_ship);
            }
        }

        /// <summary>
        /// Inspectors go first so the records written by ImportInspectors can be found by the
        /// inspector lookup in ImportOuterInspections. In this class LoadQuestionnaires is called
        /// only from CheckQuestionnaires, so running that first lets inspections that reference a
        /// questionnaire resolve. Any exception thrown here skips SaveImportChanges.
        /// </summary>
        public void Import()
        {
            ImportInspectors();
            ImportOuterInspections();
            ImportInnerInspections();

            SaveImportChanges();
        }

        public void SaveImportChanges()
        {
            // DateTime.Today carries no time of day, so two imports on the same day get equal
            // dates.
            _importDate = DateTime.Today;
            _contextImportManager.SaveImportResults(_importDate);
        }

        /// <summary>
        /// Every exception is logged and turned into false. Because it reads _importDate and _ship,
        /// it only gives a meaningful entry after Import on a valid packet.
        /// </summary>
        public bool SavePacketToJournal()
        {
            try
            {
                ImportInfo info = new ImportInfo() { Date = _importDate, PackageName = _packetName, PackageData = _data, ShipName = _ship.Name, ShipNumber = _ship.Number, PackageSize = _packetFileSize };
                info.Add(CommonProgrammInfo.ProjectName.IAA);
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Failed to save package to the Journal");
                return false;
            }
            return true;
        }

        bool CheckPacket()
        {
            // The string != operator compares ordinally and case-sensitively. A company mismatch
            // is reported as CorruptedPacket, the same reason as a failed hash.
            if (Packet.CompanyName != AppManager.CommonInfo.CompanyName)
            {
                BadPacketReason = BadPacketReasonType.CorruptedPacket;
                return false;
            }

            _ship = Ship.GetShipByNameAndIMO(Packet.ShipName, Packet.ShipImo);

            if (_ship == null)
            {
                BadPacketReason = BadPacketReasonType.IncorrectShip;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null when no inspection references a questionnaire, or when every referenced
        /// questionnaire and version is already present. Otherwise it returns the resource text
        /// followed by one line per missing questionnaire name.
        /// </summary>
        public string CheckQuestionnaires()
        {
            //Формирование списка анкет в пакете
            List<IAA_Questionnaire> impQuestionnaires = (from item in Packet.ShipInnerInspections
                                              where !string.IsNullOrEmpty(item.IDQ)
                                              select new IAA_Questionnaire() { IDQ = item.IDQ, Version = item.QuestionnaireVersion, Name = item.Questionnaire }).ToList<IAA_Questionnaire>();

            if (impQuestionnaires.Count == 0) return null;  //В пакете нет анкет. Проверять нечего.

            // The lookup copies carry only IDQ and Version. Names are recovered from
            // impQuestionnaires when the message is built.
            List<IAA_Questionnaire> questionnairesToLoad = (from item in impQuestionnaires
                                                            select new IAA_Questionnaire() { IDQ = item.IDQ, Version = item.Version }).ToList<IAA_Questionnaire>();

            List<IAA_Questionnaire> missedQuestionnaire;
            bool allAreLoaded = _contextImportManager.LoadQuestionnaires(questionnairesToLoad, out missedQuestionnaire);

            if (!allAreLoaded)  //В базе отсутствуют некоторые анкеты
            {
                string nQuest = Properties.Resources.mNewQuestionnaires;
                foreach (IAA_Questionnaire item in missedQuestionnaire)
                    nQuest = nQuest + string.Format("\n {0}", impQuestionnaires.Where(_item => _item.IDQ == item.IDQ && _item.Version == item.Version).First().Name);
                return nQuest;
            }
            else
                return null;    
        }
       
        void ImportInspectors()
        {
            // There is one entry per inspection, so the same inspector can appear several times.
            // Each inspection must carry an Inspector, because the Num projection below
            // dereferences it.
            List<ImportExport.Entities.Shared.Inspector> newInspectors = (from item in Packet.ShipInnerInspections
                                                           select item.Inspector).ToList();
            if (newInspectors.Count == 0) return;   //В пакете нет инспекторов. Проверять нечего.

            List<string> numsOfNewInspectors = (from item in newInspectors select item.Num).ToList();

            ObservableCollection<IAA_Inspector> existingInspectors;
            // Each inspector returned here is overwritten with the packet's details, marked
            // IsForSHip, and saved through AddComplex. When a Num repeats, the first packet entry
            // supplies the values.
            _contextImportManager.LoadInspectors(numsOfNewInspectors, out existingInspectors);

            //Нашли всех инспекторов в базе. Добавляем недостающих.
            foreach (IAA_Inspector item in existingInspectors)
            {
                ImportExport.Entities.Shared.Inspector info = newInspectors.Where(_item => _item.Num == item.Num).FirstOrDefault();
                if (info == null)
                {
                    // Fires if the context hands back an inspector whose Num is not among the
                    // requested ones.
                    throw new Exception("The inspector was not added to the list of new inspectors needed to be imported.");
                }

                item.Name = info.Name;
                item.Email = info.Email;
                item.Info = info.Info;
                item.Telephone = info.Telephone;
                item.IsForSHip = true;

                item.AddComplex();
            }

        }

        #region Inspections
        void ImportOuterInspections()
        {
            // Packet inner inspections are written into the flot-outer records loaded below.
            List<ShipInnerInspection> inspectionsToImport = Packet.ShipInnerInspections.ToList<ShipInnerInspection>();            
            if (inspectionsToImport.Count() == 0) return;   //В пакете нет входных инспекций

            List<int> impInspectionIds = (from item in inspectionsToImport
                                    select item.Id).ToList();   // Cоставляем список с Id входных инспекций в пакете
            
            _contextImportManager.LoadOuterInspections(impInspectionIds); //Загружаем все исходные 

            foreach (ShipInnerInspection inspection in inspectionsToImport)
            {
                // Each packet inspection needs a loaded record with the same Id. A missing one
                // aborts the whole import before anything is saved.
                IAA_InspectionFlotOuter shipInspection = _contextImportManager.IspectionsFlotOuter.Where(_item => _item.Id == inspection.Id).FirstOrDefault();
                if (shipInspection == null)
                { 
                    throw new Exception("The outer inspection is not ready for processing (not found in the manager of the context)");      
                }

                shipInspection.FactDate = inspection.FactDate;
                shipInspection.IdInspType = inspection.IdInspType;
                shipInspection.TxtInspection = inspection.Inspection;
                shipInspection.TxtInspName = inspection.InspName;
                shipInspection.IsClosed = inspection.IsClosed;
                shipInspection.Notice = inspection.Notice;
                shipInspection.PlanDate = inspection.PlanDate;
                shipInspection.NotifyDays = inspection.NotifyDays;
                shipInspection.Port = inspection.Port;
                
                // If both flags are set, SIRE wins because it is assigned second. If neither is
                // set, the stored value is kept.
                if (inspection.IsCompany) shipInspection.SireCompanyOther = IAA_Inspection.SpecialTypies.Company;
                if (inspection.IsSire)  shipInspection.SireCompanyOther = IAA_Inspection.SpecialTypies.SIRE;

                //Ссылка на анкету
                if (!string.IsNullOrEmpty(inspection.IDQ))
                {
                    IAA_Questionnaire refQuestionnaire = _contextImportManager.Questionnaires.Where(item => item.IDQ == inspection.IDQ && item.Version == inspection.QuestionnaireVersion).FirstOrDefault();
                    if (refQuestionnaire == null)
                    {
                        throw new Exception("The questionnaire is not ready for processing (not found in the manager of the context)");
                    }

                    shipInspection.IdQuestionnaire = refQuestionnaire.Id;
                }

                //Ссылка на инспектора            
                IAA_Inspector refInspector = _contextImportManager.Inspectors.Where(item => item.Num == inspection.Inspector.Num).First();
                shipInspection.IdInspector = refInspector.Id;

                ImportOuterObservations(shipInspection, inspection);
            }
        }

        /// <summary>
        /// Reconciles stored answers against the packet by Id. Matches are updated and removed from
        /// the packet list, stored answers missing from the packet are deleted, and any packet
        /// answers left over are added. For example, stored ids 1 and 2 against packet ids 2 and 3
        /// give: 1 deleted, 2 updated, 3 added. The removal changes Packet itself, though _data
        /// still holds the original bytes.
        /// </summary>
        void ImportOuterObservations(IAA_InspectionFlotOuter inspection, ShipInnerInspection inspectionInPacket)
        {
            //На судне было выборочно закрыто некоторые наблюдения текущей инспекции
            //Для таких наблюдений недостаточно обновить их состояние. Приходится удалять их закрытие из __КПЭО судна
            //и добавлять новые данные о закрытии                                               
             //=============================================
            IAA_Questionnaire refQuestionnaire = null;
            // The questionnaire stays null when the inspection has no IDQ, and
            // EditOuterAnswerObservation then skips all question fields.
            if (!string.IsNullOrEmpty(inspectionInPacket.IDQ))
            {
                refQuestionnaire = _contextImportManager.Questionnaires.Where(item => item.IDQ == inspectionInPacket.IDQ && item.Version == inspectionInPacket.QuestionnaireVersion).FirstOrDefault();
                if (refQuestionnaire == null)
                    throw new Exception("The questionnaire is not ready for processing (not found in the manager of the context)");
            }

            //Обработка наблюдений, ответы на которые есть в пакете
            if (inspection.AnswersObservetions != null)
            {
                foreach (IAA_AnswerObservFlotOuter ansOb in inspection.AnswersObservetions)
                {
                    ShipInnerObservation obsInPacket = inspectionInPacket.Answers.Where(_item => _item.Id == ansOb.Id).FirstOrDefault();
                    if (obsInPacket != null)
                    {
                        EditOuterAnswerObservation(refQuestionnaire, ansOb, obsInPacket);                        
                        inspectionInPacket.Answers.Remove(obsInPacket);         //Удаляем из пакета те наблюдения, которые нашли в базе - осталоть только новые
                    } 
                    else
                    {
                        //Это наблюдение было заведено на судне в этой инспекции в период, когда на этом судне проводилась выборочное закрытие наблюдений.
                        //удаляем это наблюдения из базы
                        _contextImportManager.DeleteAnswObservation(ansOb);
                    }
                }
            }

            //Обработка новых наблюдений. Ответов на такие наблюдения в базе еще нет
            foreach (ShipInnerObservation obs in inspectionInPacket.Answers)
            {
                // A new answer takes its inspection id and observation id straight from the
                // packet, so the packet's ids become the stored ids.
                IAA_AnswerObservFlotOuter ansOb = new IAA_AnswerObservFlotOuter() { IdInsp = inspectionInPacket.Id, Id = obs.Id };
                EditOuterAnswerObservation(refQuestionnaire, ansOb, obs);
                ansOb.IdShip = _ship.Id;

                _contextImportManager.AddAnswObservation(ansOb);
            }
        }

        /// <summary>
        /// Question, answer text, comment and choice are written only when there is both a
        /// questionnaire and a question ID. An unknown question ID throws. The observation fields
        /// after that block are always overwritten, even with nulls.
        /// </summary>
        static void EditOuterAnswerObservation(IAA_Questionnaire questionnaire, IAA_AnswerObservFlotOuter ansOb, ShipInnerObservation newData)
        {
            if (questionnaire != null && !string.IsNullOrEmpty(newData.ID))  //ID - ID вопроса. Его может не быть, если наблюдение заведено не по вопросу
            {
                ansOb.AnswerText = newData.AnswerText;
                ansOb.Comment = newData.AnswerComment;
                IAA_Question question = questionnaire.Questions.Where(q => q.ID == newData.ID).FirstOrDefault();
                if (question == null)
                {
                    throw new Exception(string.Format("The question '{0}' is not found in the quesyionnaire '{1} {2}'", newData.ID, questionnaire.IDQ, questionnaire.Version));
                }
                ansOb.Question = question;
                ansOb.IdQuestion = ansOb.Question.Id;

                // None or an empty choice leaves the stored answer choice unchanged.
                if (newData.AnswerChoice.HasValue && newData.AnswerChoice.Value != AnswerChoice.None) ansOb.AnswerChoice = newData.AnswerChoice.Value;
            }

            ansOb.Observation = newData.Observation;
            ansOb.ClosedDateShip = newData.ClosedDateShip;
            ansOb.ClosedTillDate = newData.ClosedTillDate;
            ansOb.IdRisk = newData.IdRisk;
            ansOb.ResponsibleNameShip = newData.Responsible;
            ansOb.BestPI = newData.BestPI;
            ansOb.Warning = newData.Warning;
            ansOb.Reason = newData.Reason;
            ansOb.CorrectAction = newData.CorrectAction;
        }
        #endregion

        #region Inspections
        /// <summary>
        /// Packet outer inspections update flot-inner records. The loop walks the records loaded
        /// into the context, so each one must appear in the packet, and packet inspections with no
        /// loaded record are never processed.
        /// </summary>
        void ImportInnerInspections()
        {
            List<ShipOuterInspection> inspectionsToImport = Packet.ShipOuterInspections.ToList<ShipOuterInspection>();
            if (inspectionsToImport.Count() == 0) return;   //В пакете нет внутренних инспекций

            List<int> impInspectionIds = (from item in inspectionsToImport
                                          select item.Id).ToList();   // Cоставляем список с Id внутренних инспекций в пакете

            _contextImportManager.LoadInnerInspections(impInspectionIds); //Загружаем все исходные 
            
            //Обработка
            //*****************************************************************
            foreach (IAA_InspectionFlotInner inspection in _contextImportManager.InspectionsFlotInner)
            {
                ShipOuterInspection inspectionInPacket = inspectionsToImport.Where(_item => _item.Id == inspection.Id).FirstOrDefault();
                if (inspectionInPacket == null)
                {
                    throw new Exception("The inner inspection is not ready for processing (not found in the packet)");
                }

                ImportInnerObservations(inspection, inspectionInPacket);
            }
        }

        /// <summary>
        /// This only updates observations that already exist. Packet observations without a stored
        /// match are ignored, and nothing is added or deleted, unlike the outer-inspection path.
        /// </summary>
        void ImportInnerObservations(IAA_InspectionFlotInner inspection, ShipOuterInspection inspectionInPacket)
        {
            if (inspection.Observations != null)
                foreach (IAA_AnswerObservFlotInner ansOb in inspection.Observations)
                {
                    ShipOuterObservation obsInPacket = inspectionInPacket.Observations.Where(_item => _item.Id == ansOb.Id).FirstOrDefault();
                    if (obsInPacket != null)
                    {
                        EditInnerObservation(ansOb, obsInPacket);
                    }
                }
        }

        /// <summary>
        /// Only these five ship-side fields are copied. Every other field of the stored observation
        /// keeps its current value.
        /// </summary>
        static void EditInnerObservation(IAA_AnswerObservFlotInner ansOb, ShipOuterObservation newData)
        {
            ansOb.CorrectAction = newData.CorrectAction;
            ansOb.Reason = newData.Reason;
            ansOb.Warning = newData.Warning;
            ansOb.ClosedDateShip = newData.ClosedDateShip;
            ansOb.ResponsibleNameShip = newData.Responsible;
        }
        #endregion
    }
}
