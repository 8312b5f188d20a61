using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Старая копия запасной части библиотеки: значения, которые были до изменения последним загруженным пакетом
    /// (null - значение не менялось; a text that was empty is kept as "", a number that was empty as -1).
    /// </summary>
    public class PMS_SpareLib_OldCopy : PMS_EntityOldCopy
    {
        internal static string EntitySetName { get { return "pms_SpareLib_OldCopies"; } }
        internal static string EntityName { get { return "pms_SpareLib_OldCopy"; } }

        private pms_SpareLib_OldCopy _entity { get { return (pms_SpareLib_OldCopy)_entityObj; } set { _entityObj = value; } }
        private PMS_SpareLib Owner { get; set; }

        public override int Id { get { return _entity.Id; } set { _entity.Id = value; } }

        public string CatalogueNumber { get { return _entity.CatalogueNumber; } set { _entity.CatalogueNumber = value; RaisePropertyChanged(() => CatalogueNumber); } }
        public string Name { get { return _entity.Name; } set { _entity.Name = value; RaisePropertyChanged(() => Name); } }
        public string Parameters { get { return _entity.Parameters; } set { _entity.Parameters = value; RaisePropertyChanged(() => Parameters); } }
        public int? Unit { get { return _entity.Unit; } set { _entity.Unit = value; RaisePropertyChanged(() => Unit); } }
        public string AdditionalInfo { get { return _entity.AdditionalInfo; } set { _entity.AdditionalInfo = value; RaisePropertyChanged(() => AdditionalInfo); } }
        public int? IdMaterialCatalogSection { get { return _entity.IdMCatalogSection; } set { _entity.IdMCatalogSection = value; RaisePropertyChanged(() => IdMaterialCatalogSection); } }

        public PMS_SpareLib_OldCopy() : base(EntitySetName) { _entity = new pms_SpareLib_OldCopy(); }
        internal PMS_SpareLib_OldCopy(pms_SpareLib_OldCopy entity) : base(EntitySetName, entity) { }
        public PMS_SpareLib_OldCopy(PMS_SpareLib owner) : this() { Owner = owner; _entity.IdSpareLib = owner.Id; }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.pms_SpareLib_OldCopies.Single(item => item.Id == id);
        }

        internal override MainEntity GetNewMainEntityObject() { return new PMS_SpareLib_OldCopy(); }

        /// <summary>The stored copy of the entity, or a new empty one</summary>
        public static PMS_SpareLib_OldCopy GetOldCopy(PMS_SpareLib owner)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = owner.Id;
                pms_SpareLib_OldCopy entity = context.pms_SpareLib_OldCopies.FirstOrDefault(item => item.IdSpareLib == id);
                return entity != null ? new PMS_SpareLib_OldCopy(entity) { Owner = owner } : new PMS_SpareLib_OldCopy(owner);
            }
        }

        #region Запись старых значений

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_CatalogueNumber(string newValue)
        {
            string oldValue = Owner.CatalogueNumber;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            CatalogueNumber = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Name(string newValue)
        {
            string oldValue = Owner.Name;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            Name = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Parameters(string newValue)
        {
            string oldValue = Owner.Parameters;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            Parameters = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Unit(UnitValue newValue)
        {
            int oldValue = (int)Owner.Unit;
            if (OldCopyManager.IsEqual((int)newValue, oldValue)) return false;
            Unit = oldValue;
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
        public bool Set_IdMaterialCatalogSection(int? newValue)
        {
            int? oldValue = Owner.IdMaterialCatalogSection;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            IdMaterialCatalogSection = OldCopyManager.SetValueToCopy(oldValue);
            return true;
        }

        #endregion

        public override void Clear()
        {
            CatalogueNumber = null;
            Name = null;
            Parameters = null;
            Unit = null;
            AdditionalInfo = null;
            IdMaterialCatalogSection = null;
        }

    }
}
