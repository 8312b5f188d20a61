/*
 * Loads the application's start-up settings by finding the type named App in the given assembly
 * and deserializing the XML embedded resource in that type's namespace. A missing type, a missing
 * resource or unreadable XML is logged and yields null.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

using BaseLib;
using BaseLib.Project_features;

namespace BaseApplicationClasses.Helpers
{
    public class InitializeInfoManager
    {
        static readonly String INITIALIZE_INFO_FILE_NAME = "InitializeInfo";

        public static InitializeInfo GetInitializeInfo(Assembly assembly)
        {
            var appType = assembly.GetTypes().SingleOrDefault(t => t.Name == "App");
            if (appType == null)
            {
                AppManager.WriteLog(String.Format("Not found App in assembly {0}", assembly));
                return null;
            }

            // Manifest resource names are namespace-qualified, so an App in namespace MyApp needs
            // the resource MyApp.InitializeInfo.
            String path = appType.Namespace + "." + INITIALIZE_INFO_FILE_NAME;
            Stream stream = assembly.GetManifestResourceStream(path);

            if (stream == null)
            {
                AppManager.WriteLog(String.Format("Not found resource path {0} in assembly {1}", path, assembly));
                return null;
            }
            try
            {
                var serializer = new XmlSerializer(typeof(InitializeInfo));
                var initializeInfo = (InitializeInfo)serializer.Deserialize(stream);
                return initializeInfo;
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Can't deserialize InitializeInfo!");
                return null;
            }
            finally
            {
                // Runs on success and on failure alike, so the resource stream is closed whichever
                // way the method returns.
                stream.Close();
            }
        }
    }
}
