/*
 * Reads and writes the small header of a package, meaning its number, ship, creation date and last
 * export number. GetPackageInfo reads this header from its own entry in the package archive. For
 * older archives that lack the entry, it builds the header by deserializing the whole package.
 * GetSerializedPackageInfo builds the same header from a package in memory and serializes it to
 * XML for storing in an archive. CreateFromPackage is the single place that decides which package
 * fields the header carries.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BaseLib;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers
{
    public class PackageInfoManager
    {
        public static SerializablePackageInfo GetPackageInfo(string archivePath)
        {
            MemoryStream ms = null;
            try
            {
                // A null stream means the archive has no PackageInfo entry, which is the case for
                // older packages.
                ms = ZipManager.GetFileFromArchive(archivePath, Module.PACKET_INFO_FILE_NAME, false);
                if (ms == null)
                {
                    // The fallback deserializes the whole package, which costs more than reading
                    // the small header entry.
                    var package = PackageSerializationManager.Deserialize(archivePath);
                    var packageInfo = CreateFromPackage(package);
                    AppManager.WriteLog(String.Format("Old package {0} (without SerializablePackageInfo) in folder for fast import!", archivePath));
                    return packageInfo;
                }

                var packInfo = Deserialize(ms);
                return packInfo;
            }
            catch (Exception ex)
            {
                // Any failure returns null to the caller, which then has no package info for that
                // archive.
                AppManager.WriteLog(ex, String.Format("Can't get packageInfo for package {0}!", archivePath));
                return null;
            }
            finally
            {
                // The stream from the archive is closed on every path, including after an
                // exception.
                if (ms != null)
                    ms.Close();
            }
        }

        private static SerializablePackageInfo CreateFromPackage(SerializablePackage package)
        {
            var packageInfo = new SerializablePackageInfo()
              {
                  PackageNumber = package.PackageNumber,
                  ShipName = package.ShipName,
                  ShipNumber = package.ShipNumber,
                  CreateDate = package.CreateDate,
                  LastExportPackageNumber = package.LastExportPackageNumber
              };
            return packageInfo;
        }

        public static MemoryStream GetSerializedPackageInfo(SerializablePackage package)
        {
            var packageInfo = CreateFromPackage(package);
            MemoryStream ms = null;
            try
            {
                var xmlSerializer = new XmlSerializer(typeof(SerializablePackageInfo));
                ms = new MemoryStream();
                xmlSerializer.Serialize(ms, packageInfo);
                // The stream is rewound so the caller can read it from the start. The caller owns
                // the stream and must close it.
                ms.Position = 0;
                return ms;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't serialize SerializablePackageInfo!");
                // On failure the partly written stream is not returned; the caller gets null.
                return null;
            }

        }

        private static SerializablePackageInfo Deserialize(MemoryStream ms)
        {
            var xmlSerializer = new XmlSerializer(typeof(SerializablePackageInfo));
            // DTD processing is prohibited and no resolver is set, so the XML in the archive
            // cannot pull in external entities or documents.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            SerializablePackageInfo packageInfo;
            using (var reader = XmlReader.Create(ms, readerSettings))
                packageInfo = (SerializablePackageInfo)xmlSerializer.Deserialize(reader);
            return packageInfo;
        }
    }
}
