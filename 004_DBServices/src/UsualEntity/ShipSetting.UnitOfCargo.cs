namespace DBServices.UsualEntity
{
    public partial class ShipSetting
    {
        /// <summary>
        /// The unit the ship's cargo is counted in, which the voyage reports print.
        /// </summary>
        public UnitOfCargoValue UnitOfCargo
        {
            get { return (UnitOfCargoValue)_entity.UnitOfCargo; }
            set { _entity.UnitOfCargo = (int)value; RaisePropertyChanged(() => UnitOfCargo); }
        }
    }
}
