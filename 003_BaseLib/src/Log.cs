using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BaseLib
{
    public class Log
    {
        #region Свойства

        protected string ProgramLogDir { get; private set; }

        /// <summary>
        /// Имя лога без указания временного отрезка.
        /// </summary>
        protected string LogName { get; set; }

        /// <summary>
        /// Имя лога с указанием временного отрезка своего создания.
        /// </summary>
        internal string LogFileName
        {
            get
            {
                // Recomputed on every access, so entries roll into a new file each month. The
                // month is not zero-padded and no extension is added: logName "Log" in March gives
                // "Log  <year>-3", with two spaces.
                return string.Format("{0}  {1}-{2}", LogName, DateTime.Now.Year, DateTime.Now.Month);
            }
        }

        internal string ProgramNameWithVersion { get; set; }

        /// <summary>
        /// Папка с логом в папке программы
        /// </summary>
        internal static string LogDirName { get { return "Logs"; } }

        /// <summary>
        /// Директория с логами для текущего лога
        /// </summary>
        public string CurrentLogDirPath { get { return Path.Combine(ProgramLogDir, LogDirName); } }

        /// <summary>
        /// Полный путь файла с логом
        /// </summary>
        public string CurrentLogFilePath { get { return Path.Combine(ProgramLogDir, LogDirName, LogFileName); } }
        #endregion Свойства

        public Log(string programLogDir, string programNameWithVersion = null, string logName = "Log")
        {
            this.ProgramLogDir = programLogDir;
            this.ProgramNameWithVersion = programNameWithVersion;
            this.LogName = logName;
        }

        public bool Write(Exception exception, string comments = null) { return write(exception, ProgramLogDir, comments); }

        public void Write(string text)
        {
            // Plain text goes through the comments parameter, so it appears under the "Developer's
            // comments:" label.
            write(null, ProgramLogDir, text);
        }
        protected virtual bool write(Exception exception, string documentsDir, string comments = null)
        {
            // если не получится создать папку то уходим сразу
            if (!CreateLogDirIfNotExisted()) return false;

            // The folder was created from ProgramLogDir, so an override that passes a different
            // documentsDir must make sure its Logs folder exists.
            string logDirPath = Path.Combine(documentsDir, LogDirName, LogFileName);
            StreamWriter sw = null;
            try
            {
                // Append mode creates the file if it is missing and adds to it otherwise.
                sw = new StreamWriter(logDirPath, true);

                if (string.IsNullOrWhiteSpace(ProgramNameWithVersion))
                    sw.WriteLine("********** {0} **********", DateTime.Now);
                else
                    sw.WriteLine("********** {0} {1} **********", DateTime.Now, ProgramNameWithVersion);
                
                if(comments != null)
                    sw.WriteLine("Developer's comments: " + comments); // комментарии разработчика

                if (exception != null)
                {
                    // The recursive call keeps the default true, so every inner exception gets a
                    // level header. A lone exception gets none.
                    writeExp(sw, exception, exception.InnerException == null ? false : true);
                }

                sw.Close();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }
        /// <summary>
        /// Recurses to the innermost exception first, so causes are written before the exceptions
        /// that wrap them. Levels count up from the innermost: A wrapping B wrapping C writes C as
        /// level 0, B as 1 and A as 2.
        /// </summary>
        protected virtual int writeExp(StreamWriter sw, Exception exc, bool hasInnerExcept = true)
        {
            int exceptFrustrum = 0;
            if (exc.InnerException != null)
                exceptFrustrum = writeExp(sw, exc.InnerException) + 1;

            // Write failures for one level are swallowed, so the level number is still returned
            // and the outer levels are still attempted.
            try
            {
                if (hasInnerExcept)
                    sw.WriteLine("--> {0} Level Exception ", exceptFrustrum);

                sw.WriteLine("Exception Type: " + exc.GetType().ToString()); //тип исключения
                sw.WriteLine("Exception: " + getExcMsg(exc));

                if (exc.Data != null) // Дополнительные данные
                {
                    sw.WriteLine("Additional information: ");
                    foreach (DictionaryEntry pair in exc.Data)
                    {
                        sw.WriteLine("  {0}: {1}", pair.Key, pair.Value);
                    }
                }

                sw.WriteLine("Stack Trace: ");

                // может быть пустым если в ходе выполнения возникло внутренне исключение и мы вызвали его Exception::Data
                // в этом случае сначала выполниться блок catch в вызывающей программе, но его исключение перехватит реализованный здесь try
                // мы об этом еще не будем знать и попробуем добавить важную информацию в это исключение с помощью Exception::Data
                if (exc.StackTrace != null)
                {
                    sw.WriteLine(exc.StackTrace);
                    sw.WriteLine();
                }
            }
            catch { }

            return exceptFrustrum;
        }
        protected virtual string getExcMsg(Exception exc) { return exc.Message; }
        private bool CreateLogDirIfNotExisted()
        {
            try
            {
                string docPath = Path.Combine(ProgramLogDir, LogDirName);
                if (!Directory.Exists(docPath)) Directory.CreateDirectory(docPath);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Открытие проводника с папкой логов, если такая папка существует
        /// </summary>
        public void OpenLogDir()
        {
            string logDirPath = Path.Combine(ProgramLogDir, LogDirName);
            if (!Directory.Exists(logDirPath)) return;

            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                // A folder path started through the shell opens in Explorer; any failure here is
                // ignored.
                p.StartInfo = new System.Diagnostics.ProcessStartInfo(logDirPath);// Папка с файлом
                p.Start();
            }
            catch { }
        }
    }
}
