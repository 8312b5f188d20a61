/*
 * Gives the port screens the same error-wrapped create, load, list, deactivate and delete
 * operations as the other directory services, with failures shown to the user and turned into null
 * or false. Unlike fuel types, an exported port is deactivated at once, without asking for
 * confirmation. The static helpers back duplicate-name handling: one tests for an active port with
 * the same name, and the other turns a matching inactive port into an active object carrying the
 * edited values. `GetPortsToAddByDefault` reads a default port list from a CSV embedded in the
 * assembly and rejects it if any name repeats.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using DBServices.MRV;
using ImportExport;
using MRVModule.Services;
using MRVModule.UI.Directories;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using static UIMessager.Services.Message.MsgError;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;
using UI;
using MRVModule.Models.MRVPort;

namespace MRVModule.ViewModels.Services
{
    public class PortService : TService<UI_Port>
    {
        public UI_Port CreateNew()
        {
            UI_Port o = new UI_Port();
            o.IsActive = true;
            return o;
        }

        public UI_Port GetById(int id)
        {
            try
            {
                return new UI_Port(id);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return null;
        }

        public bool? WasEverExported(UI_Port obj)
        {
            try
            {
                return obj.WasEverExported();
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return null;
        }

        public bool LoadChangeInfo(UI_Port obj)
        {
            try
            {
                obj.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return false;
        }

        public List<UI_Port> GetAll(bool isOnlyActive = true)
        {
            try
            {
                List<MRV_Port> ports = isOnlyActive ? MRV_Port.GetActivePortList() : MRV_Port.GetAllPortList();
                if (ports == null) return null;

                return UIEntityListConvertor.Convert<MRV_Port, UI_Port>(ports);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return null;
        }

        /// <summary>
        /// Only active ports are used. A failed load becomes an empty list, so the item collection
        /// is still built. The collection is returned through the
        /// `List&lt;UI_Item&lt;UI_Port&gt;&gt;` return type, together with the txtOther resource
        /// text.
        /// </summary>
        public List<UI_Item<UI_Port>> GetAll_Items_WithNonSelectItem()
        {
            var ports = GetAll(true);
            if (ports == null) ports = new List<UI_Port>();
            return new UI_ItemCollection<UI_Port>(ports, false, true, Properties.Resources.txtOther);
        }

        /// <summary>
        /// Checks whether port was ever exported, then
        /// sets it "un active" if so, otherwise deletes it
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool DeleteOrSetUnactive(UI_Port port)
        {
            // A null result means the check failed and was already reported, so the port is left
            // untouched.
            var result = WasEverExported(port);
            if (!result.HasValue) return false;

            if (result.Value)
            {
                // No confirmation is asked here: an exported port is always deactivated rather
                // than deleted.
                return setUnActive(port);
            }
            else return base.Delete(port);
        }

        private bool setUnActive(UI_Port obj)
        {
            try
            {
                return obj.SetUnActive();
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return false;
        }

        /// <summary>
        /// Sends both the port's Name and its Id to the data layer. A false result also comes back
        /// after a failed check, once the error message has been shown.
        /// </summary>
        public static bool IsExistActivePortWithSameName(UI_Port port)
        {
            try
            {
                return MRV_Port.IsExistActivePortWithSameName(port.Name, port.Id);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return false;
        }

        /// <summary>
        /// Only builds an object and writes nothing to the database. It loads the inactive match by
        /// its Id, overlays the caller's Name and IsEC values, and marks it active.
        /// </summary>
        public static UI_Port GetExistingPortWithSameName(UI_Port port)
        {
            try
            {
                var portDB = MRV_Port.GetNotActivePortWithSameName(port.Name, port.Id);
                if (portDB != null)
                {
                    UI_Port res = new UI_Port(portDB.Id);

                    res.Name = port.Name;
                    res.IsEC = port.IsEC;
                    res.IsActive = true;

                    return res;
                }

                return null;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(TypeMsgError.ApplicationError, ex);
            }

            return null;
        }

        /// <summary>
        /// Returns null if anything fails. Such failures are only written to the log, not shown to
        /// the user.
        /// </summary>
        public static List<UI_Port> GetPortsToAddByDefault()
        {
            try
            {
                // A manifest resource name follows the assembly's default namespace plus folder
                // path, so moving or renaming the CSV changes this string.
                string resourceName = "MRVModule.OwnResources.ports.csv";
                var assembly = Assembly.GetExecutingAssembly();
                Stream stream = assembly.GetManifestResourceStream(resourceName);
                var ports = new PortCSVReader().ReadFromCSVStream(stream);

                // Groups ports by Name and keeps the names that occur more than once. For names A,
                // B, A, B, C the duplicates are A and B, and the message reads "There are
                // duplicates ports: A, B!".
                var duplicates = ports.GroupBy(i => i.Name).Where(i => i.Count() > 1).Select(i => i.Key).ToList();
                if (duplicates.Count() > 0)
                {
                    string stringDuplicates = null;
                    foreach (var item in duplicates)
                        stringDuplicates = stringDuplicates == null ? item : string.Format("{0}, {1}", stringDuplicates, item);

                    throw new Exception(string.Format("There are duplicates ports: {0}!", stringDuplicates));
                }

                return ports;
            }
            catch (Exception ex)
            {
                // This catch also receives the duplicate-name exception thrown above. So
                // duplicates, like any read error, are only logged, and the method returns null.
                AppManager.WriteLog(ex, "Import ports from CSV file faild!");
            }

            return null;
        }
    }
}
