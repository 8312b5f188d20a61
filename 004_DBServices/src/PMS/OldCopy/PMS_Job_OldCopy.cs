using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Старая копия работы: значения, которые были до изменения последним загруженным пакетом
    /// (null - значение не менялось; a text that was empty is kept as "", a number that was empty as -1).
    /// </summary>
    public class PMS_Job_OldCopy : PMS_EntityOldCopy
    {
        internal static string EntitySetName { get { return "pms_Job_OldCopies"; } }
        internal static string EntityName { get { return "pms_Job_OldCopy"; } }

        private pms_Job_OldCopy _entity { get { return (pms_Job_OldCopy)_entityObj; } set { _entityObj = value; } }
        private PMS_Job Owner { get; set; }

        public override int Id { get { return _entity.Id; } set { _entity.Id = value; } }

        public string Description { get { return _entity.Description; } set { _entity.Description = value; RaisePropertyChanged(() => Description); } }
        public string InstructionRef { get { return _entity.InstructionRef; } set { _entity.InstructionRef = value; RaisePropertyChanged(() => InstructionRef); } }
        public string Instruction { get { return _entity.Instruction; } set { _entity.Instruction = value; RaisePropertyChanged(() => Instruction); } }
        public string AdditionalInfo { get { return _entity.AdditionalInfo; } set { _entity.AdditionalInfo = value; RaisePropertyChanged(() => AdditionalInfo); } }
        public string Note { get { return _entity.Note; } set { _entity.Note = value; RaisePropertyChanged(() => Note); } }
        public int? IdResponsibleRank { get { return _entity.IdResponsibleRank; } set { _entity.IdResponsibleRank = value; RaisePropertyChanged(() => IdResponsibleRank); } }
        public int? NormPerformance { get { return _entity.NormPerformance; } set { _entity.NormPerformance = value; RaisePropertyChanged(() => NormPerformance); } }
        public int? IdJobType { get { return _entity.IdJobType; } set { _entity.IdJobType = value; RaisePropertyChanged(() => IdJobType); } }
        public bool? IsOneTime { get { return _entity.IsOneTime; } set { _entity.IsOneTime = value; RaisePropertyChanged(() => IsOneTime); } }
        public bool? IsSupervised { get { return _entity.IsSupervised; } set { _entity.IsSupervised = value; RaisePropertyChanged(() => IsSupervised); } }

        public PMS_Job_OldCopy() : base(EntitySetName) { _entity = new pms_Job_OldCopy(); }
        internal PMS_Job_OldCopy(pms_Job_OldCopy entity) : base(EntitySetName, entity) { }
        internal PMS_Job_OldCopy(pms_Job_OldCopy entity, PMS_Job owner) : base(EntitySetName, entity) { Owner = owner; }
        public PMS_Job_OldCopy(PMS_Job owner) : this() { Owner = owner; _entity.IdJob = owner.Id; }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.pms_Job_OldCopies.Single(item => item.Id == id);
        }

        internal override MainEntity GetNewMainEntityObject() { return new PMS_Job_OldCopy(); }

        /// <summary>The stored copy of the entity, or a new empty one</summary>
        public static PMS_Job_OldCopy GetOldCopy(PMS_Job owner)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = owner.Id;
                pms_Job_OldCopy entity = context.pms_Job_OldCopies.FirstOrDefault(item => item.IdJob == id);
                return entity != null ? new PMS_Job_OldCopy(entity) { Owner = owner } : new PMS_Job_OldCopy(owner);
            }
        }

        #region Запись старых значений

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Description(string newValue)
        {
            string oldValue = Owner.Description;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            Description = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_InstructionRef(string newValue)
        {
            string oldValue = Owner.InstructionRef;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            InstructionRef = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Instruction(string newValue)
        {
            string oldValue = Owner.Instruction;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            Instruction = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_AdditionalInfo(string newValue)
        {
            string oldValue = Owner.AdditionalInfo;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            AdditionalInfo = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Note(string newValue)
        {
            string oldValue = Owner.Note;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            Note = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_IdResponsibleRank(int? newValue)
        {
            int? oldValue = Owner.IdResponsibleRank;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            IdResponsibleRank = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_NormPerformance(int? newValue)
        {
            int? oldValue = Owner.NormPerformance;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            NormPerformance = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_IdJobType(int? newValue)
        {
            int? oldValue = Owner.IdJobType;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            IdJobType = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_IsOneTime(bool? newValue)
        {
            bool? oldValue = Owner.IsOneTime;
            if (newValue == oldValue) return false;
            IsOneTime = oldValue ?? false;
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_IsSupervised(bool? newValue)
        {
            bool? oldValue = Owner.IsSupervised;
            if (newValue == oldValue) return false;
            IsSupervised = oldValue ?? false;
            return true;
        }

        #endregion

        public override void Clear()
        {
            Description = null;
            InstructionRef = null;
            Instruction = null;
            AdditionalInfo = null;
            Note = null;
            IdResponsibleRank = null;
            NormPerformance = null;
            IdJobType = null;
            IsOneTime = null;
            IsSupervised = null;
        }

    }
}
