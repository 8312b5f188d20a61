/*
 * Runs FileUploader against a three-byte temporary .pdf file and a stub IFile record. A plain
 * upload is expected to fill extension, size and bytes while keeping a name already set. Passing
 * true as the second argument replaces that name with the file's own. A size limit below the file
 * length makes the upload fail. The file is removed in finally, so a failed assertion still cleans
 * up.
 */
using System.IO;
using FileSystemWorker;
using Xunit;

namespace PMS.Tests.UIMessager
{
    public class FileUploaderTests
    {
        /// <summary>
        /// Minimal IFile that only stores what the uploader writes; LoadFileData does nothing and
        /// IsFileDateLoaded is always true.
        /// </summary>
        class FileRecord : IFile
        {
            public string FileName { get; set; }
            public int? FileSize { get; set; }
            public string FileExtension { get; set; }
            public byte[] FileDataBytes { get; set; }
            public string FileFullName { get { return FileName + FileExtension; } }
            public bool IsFileDateLoaded { get { return true; } }
            public void LoadFileData() { }
        }

        [Fact]
        public void UploadTakesTheFileUnderTheLimitAndKeepsANameAlreadyGivenOnlyWithMessages()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
            try
            {
                var named = new FileRecord { FileName = "Manual" };
                Assert.True(new FileUploader(named).UploadFile(path));
                Assert.Equal("Manual", named.FileName);
                Assert.Equal(".pdf", named.FileExtension);
                Assert.Equal(3, named.FileSize);
                Assert.Equal(new byte[] { 1, 2, 3 }, named.FileDataBytes);

                var from1C = new FileRecord { FileName = "Manual" };
                Assert.True(new FileUploader(from1C).UploadFile(path, true));
                // With true, the expected name is the temp file's random name without ".pdf", not
                // the "Manual" set beforehand.
                Assert.Equal(Path.GetFileNameWithoutExtension(path), from1C.FileName);

                var tooLarge = new FileRecord();
                // The limit of 2 is below the 3 bytes written, so the upload is expected to return
                // false and leave FileDataBytes null.
                Assert.False(new FileUploader(tooLarge, 2).UploadFile(path, true));
                Assert.Null(tooLarge.FileDataBytes);
            }
            finally { File.Delete(path); }
        }
    }
}
