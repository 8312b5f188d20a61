using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;

namespace BaseLib
{
    /// <summary>
    /// Name lookups here compare ordinally and case-sensitively. Extracted files are copied fully
    /// into memory and rewound before they are returned.
    /// </summary>
    public class ZipManager
    {
        /// <summary>
        /// Создает архив
        /// </summary>
        /// <param name="directoryName">Путь к папке, из которой будет создан архив. Путь к файлу не добавляется</param>
        /// <param name="archiveName">Полный путь к архиву</param>
        /// <param name="removeSourceDirectory">Если true - удаляем исходную папку, из которой создавался архив</param>
        public static void CreateArchiveFromDir(string directoryName, string archiveName, bool removeSourceDirectory)
        {
            // Recurses into subfolders, and a null filter takes every file. The source is deleted
            // only after CreateZip returns, so a failed archive leaves it in place.
            FastZip compressor = new FastZip();
            bool recurse = true;
            string filter = null;
            compressor.CreateZip(archiveName, directoryName, recurse, filter);

            if (removeSourceDirectory)
            {
                if (Directory.Exists(directoryName))
                {
                    Directory.Delete(directoryName, true);
                }
            }
        }

        /// <summary>
        /// Распаковывает архив в целевую директорию 
        /// </summary>
        public static void UnpackToDir(string zipFileName, string targetDir, string fileFilter = null)
        {
            FastZip unpacker = new FastZip();
            // A null fileFilter extracts every entry.
            unpacker.ExtractZip(zipFileName, targetDir, fileFilter);
        }

        /// <summary>
        /// Создает архив в MemoryStream
        /// </summary>
        /// <param name="files">Словарь (Key = FileName; Value = MemoryStream)</param>
        public static System.IO.MemoryStream CreateArchiveToMemoryStream(Dictionary<string, MemoryStream> files)
        {
            System.IO.MemoryStream outputMemStream = null;
            ZipOutputStream zipStream = null;

            try
            {
                outputMemStream = new MemoryStream();
                zipStream = new ZipOutputStream(outputMemStream);
                foreach (var file in files)
                {
                    ZipEntry newEntry = new ZipEntry(file.Key);
                    newEntry.DateTime = DateTime.Now;
                    zipStream.PutNextEntry(newEntry);

                    // Each source is rewound first, so its position on entry does not matter. It
                    // is left at its end afterwards.
                    file.Value.Position = 0;
                    ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(file.Value, zipStream, new byte[4096]);
                    zipStream.CloseEntry();
                }

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // Closing writes the zip central directory, which must happen before the bytes
                // form a readable archive. IsStreamOwner false keeps the memory stream open so it
                // can be returned.
                zipStream.IsStreamOwner = false; // даем понять ZipOutputStream, чтобы он не закрывал поток
                zipStream.Close();
            }

            // The caller owns the returned stream and reads it from the start.
            outputMemStream.Position = 0; // для повторного чтения
            return outputMemStream;
        }

        /// <summary>
        /// Создание архива из словаря (Key = FileName; Value = FileStream)
        /// </summary>
        /// <param name="archiveName">Полный путь к создаваемому файлу (Имя файла не подставляется внутрь автоматически)</param>
        /// <param name="files">Словарь (Key = FileName; Value = FileStream)</param>
        public static void CreateArchive(string archiveName, Dictionary<string, MemoryStream> files)
        {
            // FileMode.Create overwrites an existing archive.
            FileStream fsOut = new FileStream(archiveName, FileMode.Create);

            System.IO.MemoryStream outputMemStream = null;

            try
            {
                // The whole archive is built in memory before it is copied to the file.
                outputMemStream = CreateArchiveToMemoryStream(files);
                outputMemStream.CopyTo(fsOut);

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                fsOut.Close();
                if (outputMemStream != null) outputMemStream.Close();
            }
        }

        /// <summary>
        /// Извлечение из архива файла по имени.
        /// Если ни одного файла не найдено - возвращается NULL
        /// </summary>
        /// <param name="archiveName">Архив</param>
        /// <param name="fileName">Имя файлав внутри архива</param>
        /// <param name="searchByOnlyName">
        /// Если True - при поиске будет игнорировать внутренние имена директорий внутри архива,
        /// т.е. будет использовать Path.GetFileName(x) для List<string> FilesName
        /// </param>
        public static System.IO.MemoryStream GetFileFromArchive(string archiveName, string fileName, bool searchByOnlyName = true)
        {
            ZipFile zl = null;
            System.IO.MemoryStream res = null;
            try
            {
                FileStream fs = File.OpenRead(archiveName);
                zl = new ZipFile(fs);
                // Returns the first file entry with that name, or null when none matches.
                res = GetFileFromZipFile(fileName, zl, searchByOnlyName);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (zl != null)
                {
                    zl.IsStreamOwner = true; // даем архиватору понять, что надо закрыть FileStream, чтобы освободить архив
                    zl.Close();
                }
            }

            return res;
        }

        /// <summary>
        /// Десериализация из потока архива
        /// Извлечение из архива файла по имени.
        /// Если ни одного файла не найдено - возвращается NULL
        /// </summary>
        /// <param name="stream">Поток архива</param>
        /// <param name="fileName">Имя файлав внутри архива</param>
        /// <param name="searchByOnlyName">
        /// Если True - при поиске будет игнорировать внутренние имена директорий внутри архива,
        /// т.е. будет использовать Path.GetFileName(x) для List<string> FilesName
        /// </param>
        public static System.IO.MemoryStream GetFileFromArchiveInStream(System.IO.Stream stream, string fileName, bool searchByOnlyName = true)
        {
            // The passed stream is closed on return, so the caller cannot reuse it. It must be
            // seekable, because ZipFile reads the central directory at the end.
            ZipFile zl = null;
            System.IO.MemoryStream res = null;
            try
            {
                zl = new ZipFile(stream);
                res = GetFileFromZipFile(fileName, zl, searchByOnlyName);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (zl != null)
                {
                    zl.IsStreamOwner = true; // даем архиватору понять, что надо закрыть поток, чтобы освободить архив
                    zl.Close();
                }
            }

            return res;
        }

        private static System.IO.MemoryStream GetFileFromZipFile(string fileName, ZipFile zf, bool searchByOnlyName)
        {
            System.IO.MemoryStream res = null;
            // Scans entries in archive order and stops at the first match.
            foreach (ZipEntry zipEntry in zf)
            {
                if (!zipEntry.IsFile)
                    continue;
                String entryFileName = zipEntry.Name;// Имя файла в архиве
                if (searchByOnlyName)
                    entryFileName = Path.GetFileName(entryFileName);


                // With searchByOnlyName, "a/x.txt" and "b/x.txt" both match "x.txt" and the
                // earlier entry wins. Otherwise the full entry name, with forward slashes, must
                // match.
                if (entryFileName == fileName)
                {
                    res = new System.IO.MemoryStream();
                    byte[] buffer = new byte[4096];
                    Stream zipStream = zf.GetInputStream(zipEntry);
                    ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(zipStream, res, buffer);
                    res.Position = 0;

                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Извлечнние всех файлов из архива. НЕ распространяется на папки! (В том числе внутренние)
        /// Словарь Key - имя файла (без полного пути), Value - MemoryStream
        /// Если внутри архива файлов нет, то возвращает пустой словарь
        /// </summary>
        /// <param name="archiveName">Имя Архива</param>
        public static Dictionary<string, MemoryStream> GetAllFilesFromArchive(string archiveName)
        {
            Dictionary<String, MemoryStream> resultContent = null;
            System.IO.FileStream fs = null;
            try
            {
                fs = File.OpenRead(archiveName);
                // An archive with no files yields an empty dictionary.
                resultContent = GetAllFilesFromStream(fs);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return resultContent;
        }

        /// <summary>
        /// Распаковка архива, десериализация внутреннего архива(и без записи его на диск) и извлечение из него всех(!)
        /// файлов в словарь
        /// Словарь Key - имя файла (без полного пути), Value - MemoryStream
        /// </summary>
        /// <param name="archiveName">Имя наружнего архива</param>
        /// <param name="subArchiveName">Имя архива внутри наружнего архива(без пути)</param>
        public static Dictionary<string, MemoryStream> GetAllFilesFromSubArchive(string archiveName, string subArchiveName)
        {
            // Stays null if no file named subArchiveName exists, unlike GetAllFilesFromStream,
            // which returns an empty dictionary.
            Dictionary<String, MemoryStream> resultContent = null;
            ZipFile outsideZf = null;
            try
            {
                FileStream fs = File.OpenRead(archiveName);
                outsideZf = new ZipFile(fs);
                foreach (ZipEntry zipEntry in outsideZf)
                {
                    // проверяем, является ли этот элемент именно файлом, если нет - пропускает итерцию
                    if (!zipEntry.IsFile)
                        continue;
                    String entryFileName = zipEntry.Name;// Имя файла в архиве
                    entryFileName = Path.GetFileName(entryFileName);// Конвертируем имя в путь файлла, считано с диска
                    // Matched by bare name only; the first entry with that name is used.
                    if (entryFileName == subArchiveName)
                    {
                        // Читаем файл 
                        Stream zipStream = outsideZf.GetInputStream(zipEntry);

                        // The inner archive is copied to memory because ZipFile needs a seekable
                        // stream, and the entry's input stream is not seekable.
                        System.IO.MemoryStream insideArchStream = new MemoryStream();

                        zipStream.CopyTo(insideArchStream);
                        insideArchStream.Position = 0;
                        // The returned streams are separate copies, so closing insideArchStream
                        // afterwards does not affect them.
                        resultContent = GetAllFilesFromStream(insideArchStream);
                        insideArchStream.Close();
                        zipStream.Close();
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (outsideZf != null)
                {
                    outsideZf.IsStreamOwner = true; // даем архиватору понять, что надо закрыть FileStream, чтобы освободить архив
                    outsideZf.Close();
                }
            }

            return resultContent;
        }

        /// <summary>
        /// Десериализация потока АРХИВА и возвращение содержимого (список потоков с именем файлов) архива
        /// </summary>
        /// <param name="archiveStream">Поток архива</param>
        private static Dictionary<String, MemoryStream> GetAllFilesFromStream(Stream archiveStream)
        {
            Dictionary<String, MemoryStream> resultContent = new Dictionary<string, MemoryStream>();

            ZipFile zf = null;
            try
            {
                zf = new ZipFile(archiveStream);
                foreach (ZipEntry zipEntry in zf)
                {
                    // проверяем, является ли этот элемент именно файлом, если нет - пропускает итерцию
                    if (!zipEntry.IsFile)
                        continue;

                    // Конвертируем имя в путь файлла, считано с диска
                    String entryFileName = Path.GetFileName(zipEntry.Name);

                    // Читаем файл 
                    Stream zipStream = zf.GetInputStream(zipEntry);

                    MemoryStream fileMemStrem = new MemoryStream();
                    byte[] buffer = new byte[4096];
                    ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(zipStream, fileMemStrem, buffer);
                    fileMemStrem.Position = 0;

                    // Keys are bare file names, so two entries with the same name in different
                    // folders make Add throw ArgumentException.
                    resultContent.Add(entryFileName, fileMemStrem);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = false; // даем архиватору понять, что закрывать исходный поток не надо
                    zf.Close();
                }
            }

            return resultContent;
        }

        /// <summary>
        /// Возвращает список имен файлов из папки в уже созданном архиве.
        /// Для возвращения корневых файлов укажите folderName = String.Empty.
        /// </summary>
        /// <param name="archiveName">Путь к архиву</param>
        /// <param name="folderName">Имя директории в архиве</param>
        public static List<string> GetAllFilesFromDirectoryInArchive(string archiveName, string folderName)
        {
            List<string> resultContent = new List<string>();

            FileStream fs = null;
            try
            {
                fs = File.OpenRead(archiveName);

                ZipFile zf = null;
                try
                {
                    zf = new ZipFile(fs);
                    // Folder entries are skipped, so empty folders never appear in the result.
                    foreach (ZipEntry zipEntry in zf)
                    {
                        // проверяем, является ли этот элемент именно файлом, если нет - пропускает итерцию
                        if (!zipEntry.IsFile)
                            continue;
                        String currentFilePath = zipEntry.Name;// Полное имя файла в архиве
                        // Entry names use forward slashes, but Path.GetDirectoryName returns
                        // backslashes: "docs/sub/a.txt" gives "docs\sub", and a root entry "a.txt"
                        // gives "". So folderName takes backslashes, and only direct children are
                        // listed.
                        string currentDirectoryName = Path.GetDirectoryName(currentFilePath);

                        // Если директория файла с архиве === указанной, то добавляем его имя в результирующий список
                        if (currentDirectoryName == folderName)
                        {
                            string fileName = Path.GetFileName(currentFilePath);
                            resultContent.Add(fileName);
                        }
                    }
                }
                catch (Exception exc)
                {
                    throw exc;
                }
                finally
                {
                    if (zf != null)
                    {
                        zf.IsStreamOwner = false; // FileStream закрывается отдельно
                        zf.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }


            return resultContent;
        }

        /// <summary>
        /// Добавляет файлы в архив. Папки НЕ будут добавлены в архив, вместо этого добавятся файлы внутри этих папок.
        /// Файлы будут добавлены в корень архива. Если архива не существует, то он будет создан.
        /// </summary>
        /// <param name="newArchivePathName">Полный путь к архиву</param>
        /// <param name="files">Полные пути к файлам</param>
        public static void CreateArchiveFromFiles(string newArchivePathName, List<string> files)
        {
            FileStream fsOut = null;
            ZipOutputStream zipStream = null;
            try
            {
                // File.Create overwrites an existing archive rather than adding to it.
                fsOut = File.Create(newArchivePathName);
                zipStream = new ZipOutputStream(fsOut);

                foreach (string file in files)
                {
                    // Entries take only the file name, so every file lands at the archive root
                    // regardless of its source folder.
                    string fileName = Path.GetFileName(file);

                    ZipEntry newEntry = new ZipEntry(fileName);
                    newEntry.DateTime = DateTime.Now;
                    zipStream.PutNextEntry(newEntry);

                    byte[] buffer = new byte[4096];
                    using (FileStream sourceFileStrem = File.OpenRead(file))
                    {
                        ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(sourceFileStrem, zipStream, buffer);
                    }
                    zipStream.CloseEntry();

                }

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (zipStream != null)
                {
                    zipStream.IsStreamOwner = true; // даем понять ZipOutputStream, чтобы он закрыл поток
                    zipStream.Close();
                }
            }
        }

        /// <param name="fileName">Имя файла для которого проверяется хэш (должен быть в архиве)</param>
        /// <param name="hashFileName">Имя файла с хэшем (должен быть в архиве)</param>
        public static bool CheckHash(string archivePath, string fileName, string hashFileName, string salt)
        {
            bool res = false;
            MemoryStream ReadHashFileData = null;
            MemoryStream ReadZipFile = null;
            try
            {
                // Both files are looked up by bare name, ignoring folders inside the archive.
                ReadHashFileData = ZipManager.GetFileFromArchive(archivePath, hashFileName, true);

                // файл с паролем найден
                if (ReadHashFileData != null)
                {

                    // The raw bytes of the hash file are passed on as the expected hash.
                    byte[] passwdHash = ReadHashFileData.ToArray(); // сам хэш
                    ReadZipFile = ZipManager.GetFileFromArchive(archivePath, fileName, true);
                    // A missing target file gives false; the finally block still closes the hash
                    // stream.
                    if (ReadZipFile == null) return false;

                    res = CodingManager.CheckHash(ReadZipFile, salt, passwdHash);

                }
            }
            catch (Exception exc)
            {
                // Any exception is logged and the method returns false.
                AppManager.WriteLog(exc);
            }
            finally
            {
                if (ReadHashFileData != null) ReadHashFileData.Close();
                if (ReadZipFile != null) ReadZipFile.Close();
            }

            return res;
        }
    }
}
