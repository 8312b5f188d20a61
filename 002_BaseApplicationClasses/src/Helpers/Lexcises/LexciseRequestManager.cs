/*
 * Builds a license request from the installation id and the host, hardware and OS details, and
 * writes it to a file as XML. SaveLexciseRequest first serializes RequestData alone into the bytes
 * of RequestContent, then serializes the whole request. A null or empty file name, failed content
 * serialization or a failed write each return false after a log entry.
 */
namespace BaseApplicationClasses.Helpers.Lexcises
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    using BaseApplicationClasses.ViewModels;
    using BaseLib;
    using BaseLib.Project_features.Lexcises;

    using OS = BaseLib.OS.CurrentOS;

    public static class LexciseRequestManager
    {
        public static readonly string LEXCISE_REQUEST_FILE_EXTENSION = "licr";

        private static readonly string LEXCISE_REQUEST_FILE_NAME = "License request";

        /// <summary>
        /// Готовит запрос на лицензию.
        /// </summary>
        /// <param name="reason">Причина запроса.</param>
        public static LexciseRequest PrepareLexciseRequest(RequestReasons reason)
        {
            // The nested initializers assign members of the PublicData and RequestData objects
            // that the LexciseRequest constructor already created. They don't replace those
            // objects, so both must be non-null after construction. GenerateDate is local time at
            // the moment of preparation.
            var request = new LexciseRequest
            {
                PublicData =
                {
                    InstallationId = AppManager.InitializeInfo.InstallationId
                },
                RequestData =
                {
                    ComputerName = NetworkManager.GetHostName(),
                    MotherboardId = HardwareManager.GetMotherboardID(),
                    CpuId = HardwareManager.GetCPUID(),
                    Reason = (int)reason,
                    OSInfo = OS.GetCurrentOS().Properties,
                    GenerateDate = DateTime.Now,
                    ProductId = HardwareManager.GetOSID()
                }
            };

            return request;
        }

        /// <summary>
        /// Сохраняет запрос на лицензию.
        /// </summary>
        /// <param name="request">Запрос.</param>
        /// <param name="filename">Имя файла, куда сохранить.</param>
        public static bool SaveLexciseRequest(LexciseRequest request, string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                AppManager.WriteLog("Not specified file for license request saving!");
                return false;
            }
            // RequestContent is rebuilt on every save, so any change made to RequestData after
            // preparation ends up in both the content bytes and the XML.
            request.RequestContent = GetRequestContent(request.RequestData);
            if (request.RequestContent == null)
            {
                AppManager.WriteLog("RequestContent is null!");
                return false;
            }
            TextWriter io = null;
            try
            {
                var serializer = new XmlSerializer(typeof(LexciseRequest));
                // False means an existing file at that path is overwritten, not appended to.
                io = new StreamWriter(filename, false);
                serializer.Serialize(io, request);
                return true;
            }
            catch (Exception)
            {
                AppManager.WriteLog("Can't serialize Request!");
                return false;
            }
            finally
            {
                if (io != null)
                    io.Close();
            }
        }

        public static string LexciseRequestDefaultFileName(string computerName, string progName)
        {
            // For program name "X" and computer "PC1" the result is "License request X [PC1]",
            // with no extension.
            return string.Format("{0} {1} [{2}]", LEXCISE_REQUEST_FILE_NAME, progName, computerName);
        }

        /// <summary>
        /// Serializes RequestInfo to XML in memory and converts it to bytes. It returns null on
        /// failure, which SaveLexciseRequest treats as a reason to stop before writing the file.
        /// </summary>
        private static byte[] GetRequestContent(RequestInfo requestInfo)
        {
            MemoryStream stream = null;
            try
            {
                var serializer = new XmlSerializer(typeof(RequestInfo));
                stream = new MemoryStream();
                serializer.Serialize(stream, requestInfo);
                var bytes = FileManager.StreamToByte(stream);
                return bytes;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't get RequestContent!");
                return null;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }
    }
}
