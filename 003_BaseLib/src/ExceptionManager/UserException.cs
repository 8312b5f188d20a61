/*
 * Base for exceptions that carry two texts: LogMsg, built from resource strings in the en-US
 * culture, and UserMsg, the same strings in the current UI culture. Each constructor fills both
 * texts first and then, unless writeLog is false, writes the inner exception with LogMsg to the
 * application log, so logging is part of construction. The base class gets a null message, so
 * display text lives in UserMsg rather than in Message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Globalization;
using BaseLib.ExceptionManager;

namespace BaseLib.ExceptionManager
{
    public abstract class UserException : ApplicationException
    {
        #region  Свойства

        /// <summary>
        /// Source of message strings; stays null when the exception is built from an inner
        /// exception alone.
        /// </summary>
        ResourceManager _locRM;
        public string LogMsg { get; private set; }
        public string UserMsg { get; private set; }
        /// <summary>
        /// Read from AppBase.CurrentApp on every access rather than stored.
        /// </summary>
        public Log ProgLog { get { return AppBase.CurrentApp.ProgLog;} }

        #endregion
        #region Конструкторы

       
        public  UserException(Exception innerExcept, bool writeLog = true)
            : base(null, innerExcept)
        {
            // innerExcept must not be null here, since its Message is read directly; LogMsg stays
            // null, so the log entry carries only the inner exception.
            UserMsg = innerExcept.Message;
            LogMsg = null;
            if (writeLog)
                write();
        }

        public UserException(ResourceManager locResource, string msgName, Exception innerExcept = null,  bool writeLog = true)
            : base(null, innerExcept)
        {
            _locRM = locResource;
            setMessages(new List<string> { msgName });
            if (writeLog)
                write();
        }
        public UserException(ResourceManager locResource, List<string> msgNamesList, List<string> msgSeparatorsList, Exception innerExcept = null, bool writeLog = true)
            : base(null, innerExcept)
        {
            _locRM = locResource;
             
            setMessages(msgNamesList, msgSeparatorsList);
            if (writeLog)
                write();
        }

        #endregion Конструкторы

        #region Методы

        /// <summary>
        /// Interleaves names and separators, each piece prefixed by a space: names [A, B] with
        /// separators [":"] give " a : b ", where a and b are the looked-up texts and the last
        /// space pads the missing separator. A lookup that throws is logged and adds nothing, but
        /// the index still advances.
        /// </summary>
        private void setMessages(List<string> msgNames, List<string> msgSeparators = null)
        {
            LogMsg = "";
            UserMsg = "";
            int i = 0, j = 0;
            int msgSeparatorsCount = 0;
            if (msgSeparators != null)
                msgSeparatorsCount = msgSeparators.Count;
            while (i < msgNames.Count || j < msgSeparatorsCount)
             {
                 if (i < msgNames.Count)
                 {
                     try
                     {
                         LogMsg += " " + _locRM.GetString(msgNames[i], new CultureInfo("en-US"));
                         UserMsg += " " + _locRM.GetString(msgNames[i]);
                     }
                     catch (Exception ex)
                     {
                         ProgLog.Write(ex, "Resource's string '" + msgNames[i] + "' isn't found!");
                     }
                     i++;
                 }
                 else
                 {
                     LogMsg += " "; UserMsg += " ";
                 }
                 if (j < msgSeparatorsCount)
                 {
                     LogMsg += " " + msgSeparators[j];
                     UserMsg += " " + msgSeparators[j];
                     j++;
                 }
                 else
                 {
                     LogMsg += " "; UserMsg += " ";
                 }
             }
        }

        private bool write()
        {
            return ProgLog.Write(InnerException, LogMsg);
        }

         

        #endregion
    }
}
