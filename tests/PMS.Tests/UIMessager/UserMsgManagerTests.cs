/*
 * Checks that UserMsg.CreateException picks the user-facing resource text by error kind, with
 * several kinds sharing one text, and that the UserMsgException it builds keeps the given cause as
 * InnerException.
 */
using System;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using Xunit;
using Res = UIMessager.Properties.Resources;

namespace PMS.Tests.UIMessager
{
    public class UserMsgManagerTests
    {
        /// <summary>
        /// Builds the exception with false as its last argument and trims the UserMsg text, so
        /// surrounding whitespace does not affect the comparison with the resource string.
        /// </summary>
        static string TextOf(MsgError.BaseType type, Exception ex = null)
        {
            return new UserMsg().CreateException(type, ex, false).UserMsg.Trim();
        }

        [Fact]
        public void EachKindOfErrorGetsItsMessageWhateverNameTheCallerUses()
        {
            Assert.Equal(Res.mErLoad, TextOf(MsgError.BaseType.LoadData));
            // LoadData and Refresh are both expected to give the load message.
            Assert.Equal(Res.mErLoad, TextOf(MsgError.BaseType.Refresh));
            Assert.Equal(Res.mErSave, TextOf(MsgError.BaseType.SavingFailed));
            Assert.Equal(Res.mErAdd, TextOf(MsgError.BaseType.Creating));
            Assert.Equal(Res.mErDelete, TextOf(MsgError.BaseType.DelData));
            Assert.Equal(Res.mErCritical, TextOf(MsgError.BaseType.UnExpectable));
            Assert.Equal(Res.mErDataBase, TextOf(MsgError.BaseType.AdoNetException));
            Assert.Equal(Res.mErGeneral, TextOf(MsgError.BaseType.cant_show));
            // The other lists of kinds name the same messages.
            Assert.Equal(Res.mErSave, TextOf((MsgError.BaseType)MsgError.TypeMsgError.DBUpdateError));
            // Values from the other enums are cast to BaseType, so the mapping is expected to hold
            // for their underlying numbers as well.
            Assert.Equal(Res.mErCritical, TextOf((MsgError.BaseType)MsgError.TypeMsgError.ApplicationError));
            // FileSystem is the one kind here whose message does not appear among the BaseType
            // checks above.
            Assert.Equal(Res.mErFileSystem, TextOf((MsgError.BaseType)MsgError.Type.FileSystem));
            Assert.Equal(Res.mErGeneral, TextOf((MsgError.BaseType)MsgError.Type.Common));
        }

        [Fact]
        public void CreatedExceptionKeepsTheCauseForTheCatcher()
        {
            // Assert.Same below requires this very instance as InnerException, not a copy or
            // wrapper.
            var cause = new InvalidOperationException("db");
            UserMsgException ex = new UserMsg().CreateException(MsgError.BaseType.GeneralError, cause, false);
            Assert.Same(cause, ex.InnerException);
        }
    }
}
