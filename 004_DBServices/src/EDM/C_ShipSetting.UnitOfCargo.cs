using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace DBServices.EDM
{
    /// <summary>
    /// The unit the ship's cargo is counted in (column UnitOfCargo of _ShipSetting, migration
    /// v26): the position of a UnitOfCargoValue.
    /// </summary>
    public partial class C_ShipSetting
    {
        private int _UnitOfCargo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int UnitOfCargo
        {
            get { return _UnitOfCargo; }
            set
            {
                ReportPropertyChanging("UnitOfCargo");
                _UnitOfCargo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UnitOfCargo");
            }
        }
    }
}
