using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;
using Xunit;

namespace PMS.Tests
{
    public class Issue16Tests
    {
        [Fact]
        public void PackagesWrittenWithOrWithoutTheShipIdAreReadBackWithOrWithoutIt()
        {
            var withShip = new C_ExportImportInfo { Id = 1, IsExport = true, IdShip = 3 };
            var withoutShip = new C_ExportImportInfo { Id = 2, IsExport = true };
            var import = new C_ExportImportInfo { Id = 3, IsExport = false, IdShip = 3 };
            var otherShip = new C_ExportImportInfo { Id = 4, IsExport = true, IdShip = 4 };
            var infos = new[] { withShip, withoutShip, import, otherShip }.AsQueryable();

            Assert.Equal(new[] { withShip, withoutShip, otherShip }, ExportImportPackage.ShipPackages(infos, null, true));
            Assert.Equal(new[] { withShip, withoutShip }, ExportImportPackage.ShipPackages(infos, 3, true));
        }
    }
}
