/*
 * Checks the static validation of the user and ship forms against the whole list: each returns one
 * error text for the first problem found, or null when the entry is valid.
 */
using DBServices.UsualEntity;
using Shared.User;
using Shared.ViewModels.User;
using Shared.ViewModels.Vessel;
using Xunit;
using Texts = Shared.Properties.Resources;

namespace PMS.Tests.Shared
{
    public class UsersAndFleetFormTests
    {
        [Fact]
        public void ANewUserNeedsAFreeLoginAndAPassword()
        {
            var existing = UI_User.CreateNewUserWithAccess();
            existing.Login = "Master";
            var user = UI_User.CreateNewUserWithAccess();
            var users = new[] { existing, user };

            Assert.Equal(Texts.mErLoginIsEmpty, UsersViewModel.Validate(user, users));
            user.Login = " master ";
            // " master " matches the existing "Master", so logins are compared trimmed and
            // regardless of case.
            Assert.Equal(Texts.mErLoginExists, UsersViewModel.Validate(user, users));
            user.Login = "chief";
            Assert.Equal(Texts.mErPasswordIsEmpty, UsersViewModel.Validate(user, users));
            user.Password = "secret";
            Assert.Null(UsersViewModel.Validate(user, users));
            // The password is kept as a hash that differs from the typed text.
            Assert.NotEqual("secret", user.PasswordHash);
        }

        [Fact]
        public void AShipNeedsANameAndANumberNoOtherShipHas()
        {
            var other = new Ship("Alpha", "9000001", "PA");
            var ship = new Ship("Beta");
            var ships = new[] { other, ship };

            // A ship with a name but no number fails.
            Assert.Equal(Texts.mErShipNameOrNumberIsEmpty, VesselsViewModel.Validate(ship, ships));
            ship.Number = "9000001";
            // A number already held by another ship in the list is refused.
            Assert.Equal(Texts.mErShipNumberExists, VesselsViewModel.Validate(ship, ships));
            ship.Number = "9000002";
            Assert.Null(VesselsViewModel.Validate(ship, ships));
        }
    }
}
