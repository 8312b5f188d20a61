using System;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace BaseLib
{
    /// <summary>
    /// Files and folders on disk: creating, reading, moving, opening and granting access.
    /// </summary>
    public static class FileManager
    {
        /// <summary>
        /// Creates the folder if needed and lets every user of the computer change it, so data
        /// kept there is shared by all users. Returns false, with a log entry, on failure.
        /// </summary>
        public static bool CreatePublicFolder(string path)
        {
            try
            {
                var directory = Directory.CreateDirectory(path);
                try
                {
                    var security = directory.GetAccessControl();
                    security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                        FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.None, AccessControlType.Allow));
                    directory.SetAccessControl(security);
                }
                catch (Exception ex)
                {
                    // The folder exists and can be used by this user even where rights cannot be set.
                    AppManager.WriteLog(ex, string.Format("Can't set access rights for folder \"{0}\"!", path));
                }
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("Can't create folder \"{0}\"!", path));
                return false;
            }
        }

        /// <summary>
        /// Gives the computer's users full control of the file. Returns false on failure.
        /// </summary>
        public static bool SetFullAccessForFile(string filePath, bool writeLog = true)
        {
            try
            {
                var security = File.GetAccessControl(filePath);
                security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                    FileSystemRights.FullControl, AccessControlType.Allow));
                File.SetAccessControl(filePath, security);
                return true;
            }
            catch (Exception ex)
            {
                if (writeLog)
                    AppManager.WriteLog(ex, string.Format("Can't set full access for file \"{0}\"!", filePath));
                return false;
            }
        }

        /// <summary>
        /// Writes the stream from its current position to the file, replacing any file there.
        /// </summary>
        public static void CreateFileFromStream(string filePath, Stream stream)
        {
            using (var file = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                stream.CopyTo(file);
        }

        /// <summary>
        /// Writes the bytes to the file, replacing any file there.
        /// </summary>
        public static void CreateFile(string filePath, byte[] data)
        {
            File.WriteAllBytes(filePath, data);
        }

        /// <summary>
        /// All the stream's bytes, from its start whatever its position.
        /// </summary>
        public static byte[] StreamToByte(Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The file's bytes, or null when it is longer than maxLength bytes; size is its length.
        /// </summary>
        public static byte[] ReadFileBytes(string filePath, out long size, long maxLength)
        {
            size = new FileInfo(filePath).Length;
            if (size > maxLength)
                return null;
            return File.ReadAllBytes(filePath);
        }

        /// <summary>
        /// Moves the file into the folder under its own name, replacing a file of that name there.
        /// Returns false, with a log entry, on failure.
        /// </summary>
        public static bool ReplaceFile(string filePath, string folder)
        {
            try
            {
                var target = Path.Combine(folder, Path.GetFileName(filePath));
                if (string.Equals(Path.GetFullPath(target), Path.GetFullPath(filePath), StringComparison.OrdinalIgnoreCase))
                    return true;
                if (File.Exists(target))
                    File.Delete(target);
                File.Move(filePath, target);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("Can't move file \"{0}\" to \"{1}\"!", filePath, folder));
                return false;
            }
        }

        /// <summary>
        /// Deletes the file if it is there. Returns false, with a log entry, on failure.
        /// </summary>
        public static bool DeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                    File.Delete(filePath);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("Can't delete file \"{0}\"!", filePath));
                return false;
            }
        }

        /// <summary>
        /// Opens the file or folder with the program the system gives it, with the arguments.
        /// </summary>
        public static void OpenFile(string path, string arguments)
        {
            Process.Start(new ProcessStartInfo(path, arguments ?? string.Empty) { UseShellExecute = true });
        }

        /// <summary>
        /// Opens a temporary file read-only, since changes to it would not be kept.
        /// </summary>
        public static void OpenTMPFile(string filePath)
        {
            File.SetAttributes(filePath, File.GetAttributes(filePath) | FileAttributes.ReadOnly);
            OpenFile(filePath, null);
        }

        /// <summary>
        /// Shows a folder in Explorer; for a file, its folder with the file selected.
        /// </summary>
        public static void OpenFolder(string path)
        {
            try
            {
                if (File.Exists(path))
                    Process.Start("explorer.exe", string.Format("/select,\"{0}\"", path));
                else if (Directory.Exists(path))
                    OpenFile(path, null);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("Can't open folder \"{0}\"!", path));
            }
        }
    }
}
