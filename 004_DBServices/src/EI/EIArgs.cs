using System;

namespace DBServices.EI
{
    /// <summary>
    /// Параметры выгрузки или загрузки: судно (null - компания), дата текущего пакета и дата
    /// предыдущего; в пакет попадает то, что изменилось между ними.
    /// </summary>
    public class EIArgs
    {
        public int? IdShip { get; private set; }
        public DateTime CurrentPackageDate { get; private set; }
        /// <summary>Null when no package was made before: then everything up to the current date goes</summary>
        public DateTime? LastPackageDate { get; private set; }

        public EIArgs(int? idShip)
            : this(idShip, DateTime.Now, null)
        {
        }

        public EIArgs(int? idShip, DateTime currentPackageDate, DateTime? lastPackageDate)
        {
            IdShip = idShip;
            CurrentPackageDate = currentPackageDate;
            LastPackageDate = lastPackageDate;
        }
    }
}
