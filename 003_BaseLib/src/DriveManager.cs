/*
 * Reports the file system format of the drive holding a path, by matching the path's root against
 * the names of all drives.
 */
using System.Linq;
using System.IO;

namespace BaseLib
{
    public static class DriveManager
    {
        public static string GetFileSystemType(string filePath)
        {
            var diskName = Directory.GetDirectoryRoot(filePath);

            var allDrives = DriveInfo.GetDrives();

            var disk = (from i in allDrives
                        where string.Compare(i.Name, diskName) == 0
                        select i).FirstOrDefault();

            // Null when no drive name matches the root; the comparison is case-sensitive.
            if (disk == null) return null;

            return disk.DriveFormat;
        }

        public static bool IsNTFSFileSystem(string filePath)
        {
            var fileSystem = GetFileSystemType(filePath);
            // A null format compares unequal, so unmatched paths count as not NTFS.
            return string.Compare(fileSystem, "NTFS") == 0;
        }
    }
}
