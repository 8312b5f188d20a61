using System;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace ViewModelBaseSolutions.Services
{
    /// <summary>
    /// Сервис сущностей представления: добавление, сохранение и удаление. Errors are shown to the
    /// user here and turned into a false result.
    /// </summary>
    public class TService<T> where T : IEntity
    {
        public bool Add(T obj)
        {
            try
            {
                obj.Add();
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (Exception e) { new UserMsg().Show(MsgError.BaseType.Add, e, true); }
            return false;
        }

        /// <summary>
        /// True when no error occurred; wasChanged tells whether anything was written.
        /// </summary>
        public bool Save(T obj, out bool wasChanged)
        {
            wasChanged = false;
            try
            {
                wasChanged = obj.Save();
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (Exception e) { new UserMsg().Show(MsgError.BaseType.Save, e, true); }
            return false;
        }

        public bool Delete(T obj)
        {
            try
            {
                obj.Delete();
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (Exception e) { new UserMsg().Show(MsgError.BaseType.Delete, e, true); }
            return false;
        }
    }
}
