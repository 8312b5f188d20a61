/*
 * Reads the version and the minimum importable version of a package from the version file in its
 * zip archive, and builds and XML-serializes version info for export. The archive constructor
 * reads the file with XmlSerializer. If the file is absent it falls back to all-zero versions
 * sized like the running application's versions. The constructor that takes a ProgramVersion sets
 * only PackageVersion and leaves PackageMinVersionForImport null. The comparison members compare
 * the package version with the running version or a given version through ProgramVersionComparer.
 */
using System;
using System.IO;

using ImportExport.SerializableEntities.Main;
using System.Xml.Serialization;
using BaseLib;
using System.Linq;

namespace ImportExport.Managers
{
    public class VersionInfoManager
    {
        private ProgramVersion _PackageVersion;
        public ProgramVersion PackageVersion
        {
            get { return _PackageVersion; }
        }

        private ProgramVersion _PackageMinVersionForImport;
        public ProgramVersion PackageMinVersionForImport
        {
            get { return _PackageMinVersionForImport; }
        }

        public VersionInfoManager(string archivePath)
        {
            MemoryStream ms = ZipManager.GetFileFromArchive(archivePath, Module.VERSION_INFO_FILE_NAME);
            // With no version file, each version gets as many zeros as the running version has
            // numbers. For example, a running version 2.1.5 gives 0.0.0.
            if (ms == null)
            {
                int numbersCount = AppManager.CommonInfo.Version.Numbers.Count();
                int[] defaultNumbers = new int[numbersCount];
                for (int i = 0; i < numbersCount; i++)
                    defaultNumbers[i] = 0;
                _PackageVersion = new ProgramVersion(defaultNumbers);

                numbersCount = AppManager.CommonInfo.MinVersionForImport.Numbers.Count();
                defaultNumbers = new int[numbersCount];
                for (int i = 0; i < numbersCount; i++)
                    defaultNumbers[i] = 0;
                _PackageMinVersionForImport = new ProgramVersion(defaultNumbers);

                AppManager.WriteLog("There is no versions in import package!");
                return;
            }
            try
            {
                // The inner try logs a deserialization failure and rethrows it to the caller. The
                // outer finally closes the stream whether or not that happens.
                try
                {
                    SerializableVersionInfo serVersion = Deserialize(ms);
                    _PackageVersion = GetVersion(serVersion);
                    _PackageMinVersionForImport = GetMinVersionForImport(serVersion);
                }
                catch (Exception e)
                {
                    AppManager.WriteLog(e, "Can't get version in import package!");
                    throw;
                }
            }
            finally
            {
                ms.Close();
            }
        }

        public VersionInfoManager(ProgramVersion version)
        {
            _PackageVersion = version;
        }

        public bool CanImportByVersion
        {
            // Import is allowed when the package's minimum is at or below the running version. For
            // example, a minimum of 2.1.0 against a running 2.1.5 compares as negative, which
            // gives true.
            get { return (new ProgramVersionComparer()).Compare(PackageMinVersionForImport, BaseLib.AppManager.CommonInfo.Version) <= 0; }
        }

        public bool IsVersionLessThen(ProgramVersion otherVersion)
        {
            return (new ProgramVersionComparer()).Compare(PackageVersion, otherVersion) < 0;
        }

        public bool IsVersionMoreThen(ProgramVersion otherVersion)
        {
            return (new ProgramVersionComparer()).Compare(PackageVersion, otherVersion) > 0;
        }

        public static SerializableVersionInfo GetCurrentSeializableVersion()
        {
            return GetSeializableVersion(BaseLib.AppManager.CommonInfo.Version);
        }

        /// <summary>
        /// Only the version numbers come from the argument. The minimum-for-import list is always
        /// filled from the running application's setting, whatever version is passed.
        /// </summary>
        public static SerializableVersionInfo GetSeializableVersion(ProgramVersion version)
        {
            SerializableVersionInfo serVersion = new SerializableVersionInfo();
            foreach (int number in version.Numbers)
            {
                serVersion.VersionNumberList.Add(number);
            }

            foreach (int number in AppManager.CommonInfo.MinVersionForImport.Numbers)
            {
                serVersion.MinVersionNumberForImportList.Add(number);
            }
            return serVersion;
        }

        public static MemoryStream GetSerializedVersion(SerializableVersionInfo serVersion)
        {
            if (serVersion == null)
                return null;
            return SerializeVersion(serVersion);
        }

        /// <summary>
        /// After Serialize the stream position is at its end, so a reader must rewind it first. If
        /// serialization fails the error is logged and null is returned.
        /// </summary>
        private static MemoryStream SerializeVersion(SerializableVersionInfo serVersion)
        {
            MemoryStream ms = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SerializableVersionInfo));
                ms = new MemoryStream();
                xmlSerializer.Serialize(ms, serVersion);
                return ms;
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Can't serialize version!");
                return null;
            }
        }

        private SerializableVersionInfo Deserialize(MemoryStream ms)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SerializableVersionInfo));
            
            // Deserialization starts at the stream's current position and throws if the XML does
            // not match SerializableVersionInfo.
            SerializableVersionInfo serVersion = (SerializableVersionInfo)serializer.Deserialize(ms);
            return serVersion;
        }

        private ProgramVersion GetVersion(SerializableVersionInfo info)
        {
            // Copies the list into an array in order. An empty list gives a version with no
            // numbers.
            int count = info.VersionNumberList.Count();
            int[] numbers = new int[count];
            for (int i = 0; i < count; i++)
                numbers[i] = info.VersionNumberList[i];
            ProgramVersion version = new ProgramVersion(numbers);
            return version;
        }

        private ProgramVersion GetMinVersionForImport(SerializableVersionInfo info)
        {
            int count = info.MinVersionNumberForImportList.Count();
            int[] numbers;
            // A package whose minimum list is empty gets an all-zero minimum, sized like the
            // running application's minimum, the same as when the version file is missing.
            if (count > 0)
            {
                numbers = new int[count];
                for (int i = 0; i < count; i++)
                    numbers[i] = info.MinVersionNumberForImportList[i];
                ProgramVersion version = new ProgramVersion(numbers);
                return version;
            }
            else
            {
                count = AppManager.CommonInfo.MinVersionForImport.Numbers.Count();
                numbers = new int[count];
                for (int i = 0; i < count; i++)
                    numbers[i] = 0;
                return new ProgramVersion(numbers);
            }
        }
    }
}
