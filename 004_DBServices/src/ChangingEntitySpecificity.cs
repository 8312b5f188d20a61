/*
 * Describes how a changing entity takes part in ship–company data exchange: which side manages it,
 * whether the exchange is one-way or two-way, and whether it belongs to one particular ship. The
 * two export flags are derived by combining the exchange type with the manager.
 */
#region


#endregion

namespace DBServices
{
    public struct ChangingEntitySpecificity
    {
        /// <summary>
        /// Set only through the constructor and exposed read-only by ManagedBy, unlike the two
        /// public fields.
        /// </summary>
        private Manager _ManagedBy;
        public bool IsOwnedByParticularShip;
        public ExportImportType ExchangeType;

        public Manager ManagedBy
        {
            get { return _ManagedBy; }
        }

        public bool IsExportedByShip
        {
            // True for any two-way entity; otherwise only when the ship is the manager, so
            // Manager.Both with OneWay gives false here and in IsExportedByCompany.
            get { return ExchangeType == ExportImportType.TwoWay || ManagedBy == Manager.Ship; }
        }

        public bool IsExportedByCompany
        {
            get { return ExchangeType == ExportImportType.TwoWay || ManagedBy == Manager.Company; }
        }

        public ChangingEntitySpecificity(Manager managedBy, ExportImportType exchangeType, bool isOwnedByShip)
        {
            _ManagedBy = managedBy;
            IsOwnedByParticularShip = isOwnedByShip;
            ExchangeType = exchangeType;
        }

        public enum ExportImportType
        {
            None,
            OneWay,
            TwoWay
        }

        public enum Manager
        {
            Company,
            Ship,
            Both
        }
    }
}
