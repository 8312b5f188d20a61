/*
 * Pairs a questionnaire question with its answer in a planned inspection and raises
 * PropertyChanged when the answer is replaced. An answer with Id 0 counts as new, and a positive
 * Id counts as stored. GetQuestion_AnswerCollection builds one pair for each question in a
 * partition, matching answers by question Id. ClearAnswer swaps in a blank answer of the
 * inspection's category.
 */
namespace DBServices.IAA
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.ObjectModel;
    using DBServices.IAA.PlannedInspections;

    public class IAA_Question_Answer : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null) PropertyChanged(this, e);
        }

        IAA_Question _question;
        IAA_IAnswer _answer;
        IAA_IPlannedInspection _inspection;
        IAA_QuestionnairePartition _partition;

        public IAA_Question Question { get { return _question; } }
        public IAA_IAnswer Answer { get { return _answer; } }
        public IAA_IPlannedInspection Inspection { get { return _inspection; } }
        public IAA_QuestionnairePartition Partition { get { return _partition; } }
        public bool HasAnswer { get { return _answer != null && _answer.Id > 0; } }
        public bool IsNewAnswer { get { return _answer != null && _answer.Id == 0; } }
        /// <summary>
        /// A new answer is ready only if Answer, Comment or Observation holds more than whitespace;
        /// for example, a Comment of "  " with the other two null gives false.
        /// </summary>
        public bool IsAnswerReadyForAdding
        {
            get
            {
                if (_answer != null && _answer.Id == 0)
                {
                    if (_answer.Answer != null && _answer.Answer.Trim() != string.Empty) return true;
                    if (_answer.Comment != null && _answer.Comment.Trim() != string.Empty) return true;
                    if (_answer.Observation != null && _answer.Observation.Trim() != string.Empty) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this is true when there is no inspection, or
        /// when the answer exists with a non-zero Id.
        /// </summary>
        public bool RequiredAnswer { get { return _inspection == null || _answer != null && _answer.Id != 0; } }
        /// <summary>
        /// When either the inspection or the answer is null, the first operand is true and
        /// _answer.Id is never read.
        /// </summary>
        public bool ShowOnlyQuestion { get { return !(_inspection != null && _answer != null) || _answer.Id == 0; } }

        public void ClearAnswer()
        {
            // This needs a non-null inspection, because its category selects the answer type and
            // its Id is written into the blank answer along with the question.
            _answer = new IAA_AnswerManager(IAA_InspectionManager.GetInspCategory(_inspection)).Answer;
            _answer.IdInsp = _inspection.Id;
            _answer.IdQuestion = _question.Id;
            _answer.Question = _question;

            // An empty property name tells listeners that every property may have changed.
            OnPropertyChanged(new PropertyChangedEventArgs(""));
        }

        public IAA_Question_Answer(IAA_IPlannedInspection insp, IAA_QuestionnairePartition partition, IAA_Question question, IAA_IAnswer answer, bool createEmptyAnswerIfNull = true)
        {
            _question = question;
            _partition = partition;
            _inspection = insp;
            // A blank answer is made only when none was passed, creation is allowed and an
            // inspection exists; in every other case the given answer, which may be null, is kept.
            if (answer == null && createEmptyAnswerIfNull && insp != null) ClearAnswer();
            else _answer = answer;
        }

        public static ObservableCollection<IAA_Question_Answer> GetQuestion_AnswerCollection(IAA_IPlannedInspection insp, IAA_QuestionnairePartition partition)
        {
            var result = new ObservableCollection<IAA_Question_Answer>();
            // Without an inspection there are no answers to match, so each question is paired with
            // a null answer.
            var collAnswers = insp != null ? insp.Answers : null;

            foreach (var item in partition.Questions)
            {
                IAA_IAnswer answer = null;
                if (collAnswers != null)
                    answer = collAnswers.Where(i => i.IdQuestion == item.Id).FirstOrDefault();

                // Both branches differ only in the last argument, so blank answers are created
                // only when an inspection exists.
                var newItem = insp != null ? new IAA_Question_Answer(insp, partition, item, answer, true) : new IAA_Question_Answer(insp, partition, item, answer, false);
                result.Add(newItem);
            }

            return result;
        }
    }
}
