using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using UIMessager.Services.Message;

namespace UIMessager.Services.UserMsgManager
{
    /// <summary>
    /// Shows the user the error messages of a module. The common kinds of error (MsgError.BaseType)
    /// take their text from UIMessager; messages named by the module are looked up in the module's
    /// ResourceManager, which each module gives by overriding ResCurrentModule.
    /// </summary>
    public abstract class UserMsgManager
    {
        protected abstract ResourceManager ResCurrentModule { get; }

        public UserMsgException CreateException(MsgError.BaseType type, Exception ex, bool writeLog = true)
        {
            return new UserMsgException(Properties.Resources.ResourceManager, GetMsgName(type), ex, writeLog);
        }

        public void Show(MsgError.BaseType type, Exception ex = null, bool writeLog = true)
        {
            CreateException(type, ex, writeLog).Show();
        }

        public void Show(MsgError.Type type, Exception ex, bool writeLog = true)
        {
            Show((MsgError.BaseType)type, ex, writeLog);
        }

        public void Show(MsgError.TypeMsgError type, Exception ex, bool writeLog = true)
        {
            Show((MsgError.BaseType)type, ex, writeLog);
        }

        /// <summary>
        /// Shows the module's message of that name.
        /// </summary>
        public void Show(string msgName, Exception ex, bool writeLog = true)
        {
            new UserMsgException(ResCurrentModule, msgName, ex, writeLog).Show();
        }

        /// <summary>
        /// Shows the module's messages named by the resource properties that msgNames read, each
        /// followed by the value of the same place in separators: part1 value1 part2 value2 ...
        /// </summary>
        public void Show(List<Expression<Func<string>>> msgNames, List<string> separators)
        {
            new UserMsgException(ResCurrentModule, msgNames.Select(GetPropertyName).ToList(), separators, null, false).Show();
        }

        static string GetPropertyName(Expression<Func<string>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }

        static string GetMsgName(MsgError.BaseType type)
        {
            switch (type)
            {
                case MsgError.BaseType.Load: return nameof(Properties.Resources.mErLoad);
                case MsgError.BaseType.Save: return nameof(Properties.Resources.mErSave);
                case MsgError.BaseType.Add: return nameof(Properties.Resources.mErAdd);
                case MsgError.BaseType.Delete: return nameof(Properties.Resources.mErDelete);
                case MsgError.BaseType.Critical: return nameof(Properties.Resources.mErCritical);
                case MsgError.BaseType.DataBaseError: return nameof(Properties.Resources.mErDataBase);
                case MsgError.BaseType.FileSystem: return nameof(Properties.Resources.mErFileSystem);
                default: return nameof(Properties.Resources.mErGeneral);
            }
        }
    }
}
