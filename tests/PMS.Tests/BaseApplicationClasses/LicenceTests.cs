/*
 * Tests of licence loading, checking and requesting. Tests that touch the licence folder run
 * inside InTempProgramFolder. That helper swaps AppManager's program name and initialize info for
 * the test and puts both back afterwards. The tests expect two things of the check: a missing
 * licence is refused, and so is one whose signature the program's public key cannot verify. A
 * licence is taken only from the archive named after the installation id. The licence screen's
 * view model shows a licence only for some request reasons. A saved request stores its request
 * data as a separately serialized byte content.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using BaseApplicationClasses.Helpers;
using BaseApplicationClasses.Helpers.Lexcises;
using BaseApplicationClasses.ViewModels;
using BaseLib;
using BaseLib.Project_features;
using BaseLib.Project_features.Lexcises;
using Xunit;

namespace PMS.Tests.BaseApplicationClasses
{
    public class LicenceTests
    {
        /// <summary>
        /// Serializes with XmlSerializer into a byte array. The licence file is written from these
        /// same bytes, and the signature is computed over them, so the signature covers exactly the
        /// stored content.
        /// </summary>
        static byte[] Xml<T>(T value)
        {
            var stream = new MemoryStream();
            new XmlSerializer(typeof(T)).Serialize(stream, value);
            return stream.ToArray();
        }

        /// <summary>
        /// The nested initializer fills the PublicData object that Lexcise already holds rather
        /// than assigning a new one. If PublicData were null, it would throw a
        /// NullReferenceException.
        /// </summary>
        static Lexcise Licence(int installationId, string company)
        {
            return new Lexcise { PublicData = { InstallationId = installationId, CompanyName = company } };
        }

        /// <summary>
        /// The licence folder is CommonApplicationData\ProgramName\Lic: a rooted program name puts
        /// it into a new temporary folder for the test.
        /// </summary>
        static void InTempProgramFolder(System.Action<string> test)
        {
            // Both shared values are saved so that the finally block can restore them. The test
            // overwrites InitializeInfo, and without the restore a later test would see this
            // test's key and installation id.
            var programName = AppManager.CommonInfo.ProgramName;
            var initializeInfo = AppManager.InitializeInfo;
            // Only a random name is made here, and no folder is created. The folder is deleted
            // afterwards only if the test made it.
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            AppManager.CommonInfo.ProgramName = dir;
            try { test(dir); }
            finally
            {
                AppManager.CommonInfo.ProgramName = programName;
                AppManager.InitializeInfo = initializeInfo;
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LicenceCheckRefusesAMissingLicenceAndOneSignedByAnotherKey()
        {
            InTempProgramFolder(dir =>
            {
                // Only the public half of a fresh key pair goes into OpenKey. Installation id 7
                // matches the licence written below.
                using (var programKey = new RSACryptoServiceProvider(2048))
                    AppManager.InitializeInfo = new InitializeInfo { InstallationId = 7, OpenKey = programKey.ToXmlString(false) };
                Lexcise lexcise;
                // No licence folder exists yet, so the check is expected to report FirstTime and
                // hand back no licence.
                Assert.Equal(RequestReasons.FirstTime, BaseHelper.CheckAndSetData(out lexcise));
                Assert.Null(lexcise);

                Directory.CreateDirectory(LexciseLoadManager.PathToLexciseDir);
                var licence = Xml(Licence(7, "Signed elsewhere"));
                File.WriteAllBytes(Path.Combine(LexciseLoadManager.PathToLexciseDir, "License"), licence);
                // The signature is made with a second, unrelated key. Both files exist and
                // deserialize, so the check gets past FirstTime and must fail on verification
                // instead.
                using (var otherKey = new RSACryptoServiceProvider(2048))
                    File.WriteAllBytes(Path.Combine(LexciseLoadManager.PathToLexciseDir, "Signature"),
                        Xml(new Signature { Content = otherKey.SignData(licence, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1) }));
                Assert.True(LexciseManager.HasLicense() && SignatureManager.HasSignature());

                Assert.Equal(RequestReasons.IncorrectSignature, BaseHelper.CheckAndSetData(out lexcise));
                Assert.Null(lexcise);
                // A refused licence must not leave its company name in the shared program info.
                Assert.NotEqual("Signed elsewhere", AppManager.CommonInfo.CompanyName);
            });
        }

        [Fact]
        public void LicenceIsLoadedFromTheArchiveOfThisInstallationOnly()
        {
            InTempProgramFolder(dir =>
            {
                var updates = Path.Combine(dir, "Updates");
                Directory.CreateDirectory(updates);
                // Two archives are made, named by installation id plus the archive extension. Each
                // holds a single License entry built for that id.
                foreach (var id in new[] { 1, 2 })
                    ZipManager.CreateArchive(Path.Combine(updates, id + "." + LexciseLoadManager.LEXCISE_ARCHIVE_FILE_EXTENSION),
                        new Dictionary<string, MemoryStream> { { "License", new MemoryStream(Xml(Licence(id, "Company " + id))) } });

                // No archive exists for installation 3, so the load is expected to fail and store
                // nothing. Id 2 then loads archive 2's licence and not archive 1's.
                Assert.False(LexciseLoadManager.LoadLexcise(3, updates));
                Assert.False(LexciseManager.HasLicense());
                Assert.True(LexciseLoadManager.LoadLexcise(2, updates));
                Assert.Equal("Company 2", LexciseManager.GetLexcise().PublicData.CompanyName);
            });
        }

        [Fact]
        public void LicenceScreenShowsTheLicenceOnlyWhenItIsThisComputersOwn()
        {
            var licence = Licence(1, "Company");
            var first = new LicenseViewModel(RequestReasons.FirstTime, null);
            var wrongComputer = new LicenseViewModel(RequestReasons.IncorrectHardWareValues, licence);
            var overdue = new LicenseViewModel(RequestReasons.Overdue, licence);
            var inForce = new LicenseViewModel(RequestReasons.NoReason, licence);

            // With FirstTime (no licence) or a licence from another computer, nothing is shown. An
            // overdue licence is shown and still asks for a new one, while NoReason needs none.
            Assert.False(first.HasLicenseForShowing || wrongComputer.HasLicenseForShowing);
            Assert.True(overdue.HasLicenseForShowing && overdue.IsOverdue && overdue.NeedLicense);
            Assert.Equal("Company", overdue.Lexcise.CompanyName);
            Assert.False(inForce.NeedLicense);
        }

        [Fact]
        public void SavedLicenceRequestCarriesItsRequestDataAsContent()
        {
            var file = Path.GetTempFileName();
            try
            {
                var request = new LexciseRequest { PublicData = { InstallationId = 5 }, RequestData = { ComputerName = "BRIDGE-PC", Reason = 3 } };
                // A null file path is expected to give false rather than throw.
                Assert.False(LexciseRequestManager.SaveLexciseRequest(request, null));
                Assert.True(LexciseRequestManager.SaveLexciseRequest(request, file));

                LexciseRequest saved;
                using (var stream = File.OpenRead(file))
                    saved = (LexciseRequest)new XmlSerializer(typeof(LexciseRequest)).Deserialize(stream);
                // RequestContent holds RequestData serialized on its own, so it needs a second
                // XmlSerializer pass to read back.
                var content = (RequestInfo)new XmlSerializer(typeof(RequestInfo)).Deserialize(new MemoryStream(saved.RequestContent));
                Assert.Equal(5, saved.PublicData.InstallationId);
                Assert.Equal("BRIDGE-PC", content.ComputerName);
                Assert.Equal(3, content.Reason);
            }
            finally { File.Delete(file); }
        }
    }
}
