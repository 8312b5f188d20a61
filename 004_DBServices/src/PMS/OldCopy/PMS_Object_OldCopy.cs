using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Старая копия объекта: значения, которые были до изменения последним загруженным пакетом
    /// (null - значение не менялось; a text that was empty is kept as "", a number that was empty as -1).
    /// </summary>
    public class PMS_Object_OldCopy : PMS_EntityOldCopy
    {
        internal static string EntitySetName { get { return "pms_Object_OldCopies"; } }
        internal static string EntityName { get { return "pms_Object_OldCopy"; } }

        private pms_Object_OldCopy _entity { get { return (pms_Object_OldCopy)_entityObj; } set { _entityObj = value; } }
        private PMS_Object Owner { get; set; }

        public override int Id { get { return _entity.Id; } set { _entity.Id = value; } }

        public string Name { get { return _entity.Name; } set { _entity.Name = value; RaisePropertyChanged(() => Name); } }
        public string Producer { get { return _entity.Producer; } set { _entity.Producer = value; RaisePropertyChanged(() => Producer); } }
        public string Type { get { return _entity.Type; } set { _entity.Type = value; RaisePropertyChanged(() => Type); } }
        public bool? IsCritical { get { return _entity.IsCritical; } set { _entity.IsCritical = value; RaisePropertyChanged(() => IsCritical); } }
        public bool? IsSystem { get { return _entity.IsSystem; } set { _entity.IsSystem = value; RaisePropertyChanged(() => IsSystem); } }
        public string SerialNumber { get { return _entity.SerialNumber; } set { _entity.SerialNumber = value; RaisePropertyChanged(() => SerialNumber); } }
        public string CatalogueNumber { get { return _entity.CatalogueNumber; } set { _entity.CatalogueNumber = value; RaisePropertyChanged(() => CatalogueNumber); } }
        public string ProductionYear { get { return _entity.ProductionYear; } set { _entity.ProductionYear = value; RaisePropertyChanged(() => ProductionYear); } }

        public PMS_Object_OldCopy() : base(EntitySetName) { _entity = new pms_Object_OldCopy(); }
        internal PMS_Object_OldCopy(pms_Object_OldCopy entity) : base(EntitySetName, entity) { }
        internal PMS_Object_OldCopy(pms_Object_OldCopy entity, PMS_Object owner) : base(EntitySetName, entity) { Owner = owner; }
        public PMS_Object_OldCopy(PMS_Object owner) : this() { Owner = owner; _entity.IdObject = owner.Id; }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.pms_Object_OldCopies.Single(item => item.Id == id);
        }

        internal override MainEntity GetNewMainEntityObject() { return new PMS_Object_OldCopy(); }

        /// <summary>The stored copy of the entity, or a new empty one</summary>
        public static PMS_Object_OldCopy GetOldCopy(PMS_Object owner)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = owner.Id;
                pms_Object_OldCopy entity = context.pms_Object_OldCopies.FirstOrDefault(item => item.IdObject == id);
                return entity != null ? new PMS_Object_OldCopy(entity) { Owner = owner } : new PMS_Object_OldCopy(owner);
            }
        }

        #region Запись старых значений

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Name(string newValue)
        {
            string oldValue = Owner.Name;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            Name = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Producer(string newValue)
        {
            string oldValue = Owner.Producer;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            Producer = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Type(string newValue)
        {
            string oldValue = Owner.Type;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            Type = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_IsCritical(bool? newValue)
        {
            bool? oldValue = Owner.IsCritical;
            if (newValue == oldValue) return false;
            IsCritical = oldValue ?? false;
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_IsSystem(bool? newValue)
        {
            bool? oldValue = Owner.IsSystem;
            if (newValue == oldValue) return false;
            IsSystem = oldValue ?? false;
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_SerialNumber(string newValue)
        {
            string oldValue = Owner.SerialNumber;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            SerialNumber = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_CatalogueNumber(string newValue)
        {
            string oldValue = Owner.CatalogueNumber;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            CatalogueNumber = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_ProductionYear(string newValue)
        {
            string oldValue = Owner.ProductionYear;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            ProductionYear = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        #endregion

        public override void Clear()
        {
            Name = null;
            Producer = null;
            Type = null;
            IsCritical = null;
            IsSystem = null;
            SerialNumber = null;
            CatalogueNumber = null;
            ProductionYear = null;
        }

    }
}
