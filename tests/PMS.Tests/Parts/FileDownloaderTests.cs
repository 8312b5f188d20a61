/*
 * Checks that saving a copy of a stored file loads its data from the database only the first time.
 * A fake IFile counts its loads and reports its data as loaded after the first; FileDownloader's
 * private save step is invoked twice through reflection on a temporary path, which is deleted
 * afterwards.
 */
using System.IO;
using System.Reflection;
using FileSystemWorker;
using Xunit;

namespace PMS.Tests.Parts
{
    public class FileDownloaderTests
    {
        class StoredFile : IFile
        {
            public int Loads;
            public string FileName { get; set; }
            public int? FileSize { get; set; }
            public string FileExtension { get; set; }
            public byte[] FileDataBytes { get; set; }
            public string FileFullName { get { return FileName + FileExtension; } }
            /// <summary>
            /// Loaded state follows the load count, so after one load the downloader sees the data
            /// as present.
            /// </summary>
            public bool IsFileDateLoaded { get { return Loads > 0; } }
            public void LoadFileData() { Loads++; FileDataBytes = new byte[] { 4, 5 }; }
        }

        [Fact]
        public void ASavedCopyLoadsTheFileFromTheDatabaseOnlyTheFirstTime()
        {
            // The step DownloadFile takes after the user has chosen where to save.
            var save = typeof(FileDownloader).GetMethod("createAndsaveCopyOfFile", BindingFlags.NonPublic | BindingFlags.Instance);
            var file = new StoredFile { FileName = "Manual", FileExtension = ".pdf" };
            var downloader = new FileDownloader(file);
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                Assert.True((bool)save.Invoke(downloader, new object[] { path }));
                // The second save to the same path also succeeds and must not load the data again.
                Assert.True((bool)save.Invoke(downloader, new object[] { path }));
                Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(path));
                // One load in all, and the file holds the loaded bytes.
                Assert.Equal(1, file.Loads);
            }
            finally { File.Delete(path); }
        }
    }
}
