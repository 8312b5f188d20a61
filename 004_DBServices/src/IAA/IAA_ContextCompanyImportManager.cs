namespace DBServices.IAA
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using DBServices.EDM;
    using DBServices.UsualEntity;

    /// <summary>
    /// Loads into one shared context what a ship packet changes: the questionnaires it names, the
    /// ship's inspectors, its outer and inner inspections and their observations. SaveImportResults
    /// then writes them all with a single SaveChanges.
    /// </summary>
    public class IAA_ContextCompanyImportManager
    {
        private ObservableCollection<IAA_Questionnaire> _questionnaires = new ObservableCollection<IAA_Questionnaire>();
        private ObservableCollection<IAA_Inspector> _inspectors = new ObservableCollection<IAA_Inspector>();
        private ObservableCollection<IAA_InspectionFlotInner> _inspectionsFlotInner = new ObservableCollection<IAA_InspectionFlotInner>();
        private ObservableCollection<IAA_InspectionFlotOuter> _inspectionsFlotOuter = new ObservableCollection<IAA_InspectionFlotOuter>();

        public ObservableCollection<IAA_Questionnaire> Questionnaires { get { return _questionnaires; } }
        public ObservableCollection<IAA_Inspector> Inspectors { get { return _inspectors; } }
        public ObservableCollection<IAA_InspectionFlotInner> InspectionsFlotInner { get { return _inspectionsFlotInner; } }
        public ObservableCollection<IAA_InspectionFlotOuter> IspectionsFlotOuter { get { return _inspectionsFlotOuter; } }

        private MainContext _commonContext;
        private Ship _ship;

        public IAA_ContextCompanyImportManager(Ship ship)
        {
            _commonContext = MainEntity.CreateCurrentContext();
            _ship = ship;
        }

        /// <summary>
        /// Loads each questionnaire by IDQ and version with its partitions and questions. Returns
        /// false when some are not in the database; those are given in missed.
        /// </summary>
        public bool LoadQuestionnaires(List<IAA_Questionnaire> questionnaires, out List<IAA_Questionnaire> missed)
        {
            missed = new List<IAA_Questionnaire>();
            foreach (IAA_Questionnaire item in questionnaires)
            {
                IAA_Questionnaire questionnaire = IAA_Questionnaire.GetFullQuestionnaire(item.IDQ, item.Version, _commonContext);
                if (questionnaire == null)
                    missed.Add(item);
                else if (!_questionnaires.Any(q => q.Id == questionnaire.Id))
                    _questionnaires.Add(questionnaire);
            }
            return missed.Count == 0;
        }

        /// <summary>
        /// Gives one ship inspector for each number: the stored one, or a new one that AddComplex
        /// adds to the shared context.
        /// </summary>
        public void LoadInspectors(List<string> nums, out ObservableCollection<IAA_Inspector> inspectors)
        {
            foreach (string num in nums.Distinct())
            {
                if (_inspectors.Any(i => i.Num == num)) continue;
                iaa_Inspector entity = _commonContext.iaa_Inspectors.FirstOrDefault(i => i.Num == num && i.IsForShip == true)
                    ?? new iaa_Inspector { Num = num };
                _inspectors.Add(new IAA_Inspector(entity, _commonContext));
            }
            inspectors = _inspectors;
        }

        /// <summary>
        /// The ship's outer inspections with these numbers; numbers not in the database get new
        /// inspections.
        /// </summary>
        public void LoadOuterInspections(List<int> ids)
        {
            _inspectionsFlotOuter = IAA_InspectionFlotOuter.GetOrCreateByIds(_ship, ids, _commonContext);
        }

        /// <summary>
        /// The ship's inner inspections with these numbers that the database holds.
        /// </summary>
        public void LoadInnerInspections(List<int> ids)
        {
            _inspectionsFlotInner = IAA_InspectionFlotInner.GetByIds(_ship, ids, _commonContext);
        }

        public void AddAnswObservation(IAA_AnswerObservFlotOuter answer)
        {
            _commonContext.AddObject(IAA_AnswerObservFlotOuter.EntitySetName, answer.GetEntity());
        }

        /// <summary>
        /// Only marks the observation deleted; nothing reaches the database until SaveImportResults.
        /// </summary>
        public void DeleteAnswObservation(IAA_AnswerObservFlotOuter answer)
        {
            _commonContext.DeleteObject(answer.GetEntity());
        }

        /// <summary>
        /// Stamps the import date on every loaded inspection and writes all changes.
        /// </summary>
        public void SaveImportResults(DateTime importDate)
        {
            foreach (var item in _inspectionsFlotOuter)
                item.ImportDate = importDate;
            foreach (var item in _inspectionsFlotInner)
                item.ImportDate = importDate;
            _commonContext.SaveChanges();
        }
    }
}
