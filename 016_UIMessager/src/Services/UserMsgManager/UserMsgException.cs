using System;
using System.Collections.Generic;
using System.Resources;
using BaseLib.ExceptionManager;
using UIMessager.Services.Message;

namespace UIMessager.Services.UserMsgManager
{
    /// <summary>
    /// An error whose user text was already looked up (and written to the log) when it was made;
    /// the catcher shows it.
    /// </summary>
    public class UserMsgException : UserException
    {
        public UserMsgException(ResourceManager locResource, string msgName, Exception innerExcept = null, bool writeLog = true)
            : base(locResource, msgName, innerExcept, writeLog)
        {
        }

        public UserMsgException(ResourceManager locResource, List<string> msgNamesList, List<string> msgSeparatorsList, Exception innerExcept = null, bool writeLog = true)
            : base(locResource, msgNamesList, msgSeparatorsList, innerExcept, writeLog)
        {
        }

        public void Show()
        {
            MsgError.Show(UserMsg.Trim());
        }
    }
}
