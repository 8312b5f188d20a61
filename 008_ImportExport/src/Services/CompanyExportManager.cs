/*
 * Builds a company packet for one ship and writes it as an XML file that is also stored in the
 * export journal. The constructor fills the header from the program info and the ship. Only when
 * the IAA project is present does it create the IAA export context and copy the fleet's inner and
 * outer inspections, with their observations, into the packet. Export must run before
 * SavePacketToJournal, because it records the serialized bytes, file size and file name that the
 * journal entry uses. SaveExportChanges uses the IAA context, so it needs a manager built while
 * the IAA project is present.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BaseLib;
using DBServices;
using DBServices.IAA;
using DBServices.UsualEntity;
using ImportExport.Entities.Export;
using ImportExport.Entities.Shared;
using Inspector = ImportExport.Entities.Shared.Inspector;

namespace ImportExport.Services
{
    public class CompanyExportManager
    {
        /// <summary>
        /// Filled by the constructor and serialized as a whole by Export.
        /// </summary>
        public CompanyPacket Packet;
        Ship _ship;
        /// <summary>
        /// Set only in the constructor, and only when the IAA project is present; otherwise it
        /// stays null.
        /// </summary>
        IAA_ContextCompanyExportManager contextExportManager;

        #region Пакет

        private string _packetName;
        private byte[] _data;
        private int _packetFileSize;

        #endregion

        public CompanyExportManager(Ship ship)
        {
            _ship = ship;
            Packet = new CompanyPacket();
            Packet.CompanyName = AppManager.CommonInfo.CompanyName;
            Packet.ShipName = ship.Name;
            Packet.ShipImo = ship.Number;
            // Only the date part is kept, and this same date is later passed to SaveExportChanges
            // and to the journal entry.
            Packet.ExportDate = DateTime.Today;

            if (AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.IAA))
            {
                contextExportManager = new IAA_ContextCompanyExportManager(_ship);
                Packet.CompanyInnerInspections = GetCompanyInnerInspections();
                Packet.CompanyOuterInspections = GetCompanyOuterInspections();
            }
        }

        /// <summary>
        /// Экспортирует данные в файл по указанному пути
        /// </summary>
        /// <param name="path">Путь к файлу</param>
        public void Export(string path)
        {
            // The packet is serialized into memory once, and that stream feeds both the file and
            // the bytes kept for the journal.
            XmlSerializer serializer = new XmlSerializer(typeof(CompanyPacket));
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, Packet);
            JournalManager.SavePacketToFile(stream, path);

            // ToArray copies the whole buffer regardless of the stream position left by the
            // serializer.
            _data = stream.ToArray();
            stream.Close();

            FileInfo file = new FileInfo(path);
            // The size is read back from the written file and cast to int.
            _packetFileSize = (int)file.Length;

            _packetName = Path.GetFileName(path);
        }

        /// <summary>
        /// Сохраняет изменения, которые были внесены в ходе экспорта
        /// </summary>
        public void SaveExportChanges()
        {
            contextExportManager.SaveExportResultData(Packet.ExportDate);
        }

        /// <summary>
        /// Добавляет пакет в журнал
        /// </summary>
        /// <returns>true, если пакет сохранён в журнале</returns>
        public bool SavePacketToJournal()
        {
            // Any exception while building or adding the entry is logged and turned into false
            // instead of being rethrown. Before Export, the entry would get a null name, null data
            // and a size of 0.
            try
            {
                new DBServices.ExportInfo()
                {
                    Date = Packet.ExportDate,
                    PackageName = _packetName,
                    ShipName = _ship.Name,
                    ShipNumber = _ship.Number,
                    PackageData = _data,
                    PackageSize = _packetFileSize,
                }.Add(CommonProgrammInfo.ProjectName.IAA);
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Failed to save package to the Journal");
                return false;
            }

            return true;

        }

        private List<CompanyInnerInspection> GetCompanyInnerInspections()
        {
            ObservableCollection<IAA_InspectionFlotInner> listFlot = contextExportManager.InspectionsFlotInner;
            List<CompanyInnerInspection> list = new List<CompanyInnerInspection>();
            foreach (IAA_InspectionFlotInner flotInspectionInner in listFlot)
            {
                #region Инспектор (если назначен)
                // Each inspection always gets an Inspector object; when none is assigned, its
                // fields stay at their defaults instead of the whole inspector being null.
                Inspector inspector = new Inspector();

                if (flotInspectionInner.Inspector != null)
                {
                    inspector.Email = flotInspectionInner.Inspector.Email;
                    inspector.Info = flotInspectionInner.Inspector.Info;
                    inspector.Name = flotInspectionInner.Inspector.Name;
                    inspector.Num = flotInspectionInner.Inspector.Num;
                    inspector.Telephone = flotInspectionInner.Inspector.Telephone;
                }
                #endregion

                // The questionnaire fields are null when no questionnaire is attached. Otherwise
                // the display text is "Name (Version)", so a questionnaire named Audit with
                // version 2 gives "Audit (2)".
                var newInsp = new CompanyInnerInspection
                {
                    Id = flotInspectionInner.Id,
                    CompanyComment = flotInspectionInner.CompanyComment,
                    IdInspType = flotInspectionInner.InspName.Inspection.InspTypeId,
                    FactDate = flotInspectionInner.FactDate,
                    Inspection = flotInspectionInner.TxtInspection,
                    InspName = flotInspectionInner.TxtInspName,
                    Inspector = inspector,
                    IsClosed = flotInspectionInner.IsClosed,
                    Notice = flotInspectionInner.Notice,
                    NotifyDays = flotInspectionInner.NotifyDays,
                    PlanDate = flotInspectionInner.PlanDate,
                    Port = flotInspectionInner.Port,
                    IDQ = flotInspectionInner.Questionnaire != null ? flotInspectionInner.Questionnaire.IDQ : null,
                    Questionnaire = flotInspectionInner.Questionnaire != null ? string.Format("{0} ({1})", flotInspectionInner.Questionnaire.Name, flotInspectionInner.Questionnaire.Version) : null,
                    QuestionnaireVersion = flotInspectionInner.Questionnaire != null ? flotInspectionInner.Questionnaire.Version : null
                };
                newInsp.Answers = new List<CompanyObservation>();

                // Добавляем замечания
                foreach (IAA_AnswerObservFlotInner answer in flotInspectionInner.AnswersObservetions)
                {
                    // A missing risk becomes an empty string, while a missing responsible company
                    // becomes null. IsAnswer is true exactly when the record has a question id.
                    CompanyObservation newObs = new CompanyObservation
                    {
                        AnswerChoice = answer.AnswerChoice,
                        AnswerComment = answer.Comment,
                        AnswerText = answer.AnswerText,
                        Id = answer.Id,
                        ID = answer.ID,
                        BestPI = answer.BestPI,
                        ClosedDate = answer.ClosedDateCompany,
                        ClosedTillDate = answer.ClosedTillDate,
                        IdRisk = answer.IdRisk,
                        Risk = answer.Risk != null ? answer.Risk.Name : "",
                        Observation = answer.Observation,
                        CorrectActionOper = answer.CorrectActionOper,
                        ReasonOper = answer.ReasonOper,
                        WarningOper = answer.WarningOper,
                        ResponsibleCompany = answer.ResponsibleCompany != null ? answer.ResponsibleCompany.Name : null,
                        IsAnswer = answer.IdQuestion.HasValue
                    };
                    newInsp.Answers.Add(newObs);
                }
                // Result counts the Observations collection, which is a separate collection from
                // the AnswersObservetions list copied above.
                newInsp.Result = flotInspectionInner.Observations.Count();
                list.Add(newInsp);
            }

            return list;
        }

        private List<CompanyOuterInspection> GetCompanyOuterInspections()
        {
            ObservableCollection<IAA_InspectionFlotOuter> listFlot = contextExportManager.IspectionsFlotOuter;
            List<CompanyOuterInspection> list = new List<CompanyOuterInspection>();
            foreach (IAA_InspectionFlotOuter flotInspectionOuter in listFlot)
            {
                // Outer inspections carry fewer fields than inner ones: no inspector, type,
                // questionnaire or result.
                var newInsp = new CompanyOuterInspection
                {
                    Id = flotInspectionOuter.Id,
                    CompanyComment = flotInspectionOuter.CompanyComment,
                    FactDate = flotInspectionOuter.FactDate,
                    Inspection = flotInspectionOuter.TxtInspection,
                    InspName = flotInspectionOuter.TxtInspName,
                    IsClosed = flotInspectionOuter.IsClosed,
                    Notice = flotInspectionOuter.Notice,
                    PlanDate = flotInspectionOuter.PlanDate,
                };
                newInsp.Observations = new List<CompanyOuterObservation>();

                // Добавляем замечания
                foreach (IAA_AnswerObservFlotOuter answer in flotInspectionOuter.Observations)
                {
                    CompanyOuterObservation newObs = new CompanyOuterObservation
                    {
                        Id = answer.Id,
                        CorrectActionOper = answer.CorrectActionOper,
                        Observation = answer.Observation,
                        ReasonOper = answer.ReasonOper,
                        WarningOper = answer.WarningOper,
                        ID = answer.ID,
                    };
                    newInsp.Observations.Add(newObs);
                }
                list.Add(newInsp);
            }

            return list;
        }
    }
}
