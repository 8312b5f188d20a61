/*
 * Wraps a Question row as an editable entity whose ID string packs a partition number and a
 * question number, for example "3.12". CutID parses PartitionNum and Number from ID the first time
 * they are read and caches them. Setting either one rebuilds ID from both parts, and setting ID
 * clears both caches. QuestionType maps onto the IsAnswerChoice and IsMatrixType flags.
 * CouldTypeModify allows a type change only while the question has no answers.
 */
namespace DBServices.IRE
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;

    public class IE_Question : Entity
    {
        internal static string EntitySetName { get { return "Questions"; } }
        internal static string EntityName { get { return "Question"; } }
        private Question _entity { get { return (Question)_entityObj; } set { _entityObj = value; } }

        /// <summary>
        /// Parsed parts of ID; a null value means the part has not been parsed yet or the ID setter
        /// has cleared it.
        /// </summary>
        private int? _PartitionNum;
        private string _Number;
        /// <summary>
        /// Filled when the question is loaded by id; a null value means it is not known whether the
        /// question has answers.
        /// </summary>
        private bool? _HasAnswers;

        public override int Id { get { return _entity.IdQuestion; } }
        public int IdPartition
        {
            get { return _entity.IdQuestPartition; } 
            set { _entity.IdQuestPartition = value; OnPropertyChanged(new PropertyChangedEventArgs("IdPartition")); }
        }
        public string QuestionText
        {
            get { return _entity.QuestionText; } 
            set { _entity.QuestionText = value; OnPropertyChanged(new PropertyChangedEventArgs("QuestionText")); }
        }
        public string Guideline
        {
            get { return _entity.Guidelines; } 
            set { _entity.Guidelines = value; OnPropertyChanged(new PropertyChangedEventArgs("Guideline")); }
        }
        public bool IsAnswerChoice { get { return _entity.IsAnswerChoice; } }
        public bool IsMatrixType { get { return _entity.IsMatrixType; } }
        public string ID
        {
            get { return _entity.ID; }
            // Clearing the caches makes the next read of PartitionNum or Number parse the new ID.
            set { _entity.ID = value; _PartitionNum = null; _Number = null; OnPropertyChanged(new PropertyChangedEventArgs("ID")); }
        }
        public int PartitionNum
        {
            // This falls back to 0 when ID is null or has no dot, because CutID then leaves the
            // cache empty.
            get { if (!_PartitionNum.HasValue) CutID(); return _PartitionNum.HasValue ? _PartitionNum.Value : 0; }
            set
            {
                if (_Number == null) CutID();
                // Number is read before ID is replaced; for example, ID "3.12" set to 5 becomes
                // "5.12". _PartitionNum is assigned after the ID setter, because that setter
                // clears it.
                ID = string.Format("{0}.{1}", value, Number);
                _PartitionNum = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PartitionNum"));
            }
        }

        public string Number
        {
            get { if (_Number == null) CutID(); return _Number; }
            set
            {
                if (!_PartitionNum.HasValue) CutID();
                // For example, ID "3.12" set to "7a" becomes "3.7a". _Number is assigned after the
                // ID setter clears it, and PartitionNum is parsed again on its next read.
                ID = string.Format("{0}.{1}", PartitionNum, value);
                _Number = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Number"));
            }
        }

        public QuestionType QuestionType
        {
            // Choice takes precedence if both flags are set, and a question with neither flag set
            // is Text.
            get { if (IsAnswerChoice) return QuestionType.Choice; else if (IsMatrixType) return QuestionType.Table; else return QuestionType.Text; }
            set 
            { 
                switch (value) 
                { 
                    case QuestionType.Text: _entity.IsAnswerChoice = false; _entity.IsMatrixType = false; break; 
                    case QuestionType.Choice: _entity.IsAnswerChoice = true; _entity.IsMatrixType = false; break; 
                    case QuestionType.Table: _entity.IsAnswerChoice = false; _entity.IsMatrixType = true; break; 
                }
                OnPropertyChanged(new PropertyChangedEventArgs("QuestionType"));
                OnPropertyChanged(new PropertyChangedEventArgs("IsAnswerChoice"));
                OnPropertyChanged(new PropertyChangedEventArgs("IsMatrixType"));
            }
        }

        /// <summary>
        /// The answer flag cached at load is used when present. Otherwise only a saved question (Id
        /// &gt; 0) queries its answer count, and an unsaved question can always change type.
        /// </summary>
        public bool CouldTypeModify { get { return _HasAnswers.HasValue ? !_HasAnswers.Value : Id > 0 ? !HasAnswers() : true; } }

        public IE_Question() : base(EntitySetName) { _entity = new Question(); }
        public IE_Question(int id) : base(EntitySetName, id) { }
        internal IE_Question(Question entity) : base(EntitySetName, entity) { }

        protected override void createContextAndEntity(int id) 
        {
            IE_Question iE_Question;

            _context = new IE_Context(Entity._connect);

            var q = _context.Questions.Where(item => item.IdQuestion == id);
            // A single query fetches the row and whether it has any answers into a temporary
            // instance, whose two fields are then copied into this one.
            iE_Question = q.Select(item => new IE_Question { _entity = item, _HasAnswers = item.Answers.Count > 0 }).First(); 

            _entity = iE_Question._entity;
            _HasAnswers = iE_Question._HasAnswers;
        }

        private void CutID()
        {
            if (ID == null) return;

            // The ID is split on every dot. The first part becomes the partition number, or 0 if
            // it is not an integer, and the remaining parts are joined back as the number, so
            // "2.4.1" gives 2 and "4.1". An ID without a dot leaves both caches unchanged.
            string[] arr_cutString = ID.Split(new char[] { '.' });
            if (arr_cutString.Length >= 2)
            {
                int numTemp; int.TryParse(arr_cutString[0], out numTemp);
                _PartitionNum = numTemp;
                _Number = arr_cutString[1];
                for (int i = 2; i < arr_cutString.Length; i++) _Number = string.Format("{0}.{1}", _Number, arr_cutString[i]);
            }
        }
        public bool HasAnswers()
        {
            // Each call counts the question's answers through IE_Answer.
            return DBServices.IRE.IE_Answer.GetCountForQuestion(this) > 0 ? true : false;
        }

        public override string ToString()
        {
            return QuestionText;
        }
    }
}
