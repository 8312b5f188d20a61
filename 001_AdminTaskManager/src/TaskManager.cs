/*
 * Reads a numeric operation code from the first command-line argument and runs one of three
 * administrative actions: granting a user write access on a file, granting full access on a list
 * of files, or restarting a named service. The remaining arguments feed the chosen action, whose
 * integer status becomes the process exit code. Missing or non-numeric arguments throw, are
 * caught, and leave the result at -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;

namespace AdminTaskManager
{
    public class TaskManager
    {
        public enum AdminMethod
        {
            SetDbAsWritable = 1,
            SetFullAccessForFiles = 2,
            RestartService = 3,
        }

        /// <summary>
        /// Exit codes are 0 on success, -1 when the code matches no case or arguments are bad, and
        /// -2 through -5 for each action's failure; for example "7" casts to an undefined value and
        /// returns -1.
        /// </summary>
        static int Main(string[] args)
        {
            int result = -1;

            AdminMethod method;

            try
            {
                method = (AdminMethod)Convert.ToInt32(args[0]);

                switch (method)
                {
                    case AdminMethod.SetDbAsWritable:
                        {
                            string dbPath = args[1];
                            string user = args[2];
                            result = SetDbAsWritable(dbPath, user);
                            break;
                        }

                    case AdminMethod.SetFullAccessForFiles:
                        {
                            int argCount = args.Count();

                            List<string> fileList = new List<string>();

                            // Every argument after the code is a file path; with none, the list is
                            // empty and the result is 0.
                            for (int i = 1; i < argCount; i++)
                                fileList.Add(args[i]);

                            result = SetFullAccessForFiles(fileList);
                            break;
                        }

                    case AdminMethod.RestartService:
                        {
                            string serviceName = args[1];
                            result = RestartService(serviceName);
                            break;
                        }

                }
            }
            catch { }

            return result;
        }

        static private int SetDbAsWritable(string DBPath, string user)
        {
            try
            {
                var sid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null);
                System.Security.AccessControl.FileSecurity fSecurity = System.IO.File.GetAccessControl(DBPath);
                // Adds an Allow rule for Write rights to the named account; any failure in reading
                // or writing the ACL returns -2.
                fSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(user, System.Security.AccessControl.FileSystemRights.Write, System.Security.AccessControl.AccessControlType.Allow));
                System.IO.File.SetAccessControl(DBPath, fSecurity);
                return 0;
            }
            catch { return -2; }
        }

        static private int SetFullAccessForFile(string file)
        {
            return FileManager.SetFullAccessForFile(file, false) ? 0 : -3;
        }


        static private int SetFullAccessForFiles(List<string> files)
        {
            int result = 0;

            // Failures do not stop the loop, so every file is attempted; one failing file among
            // three still yields -4.
            foreach (string file in files)
            {
                if (SetFullAccessForFile(file) != 0)
                    result = -4;
            }

            return result;
        }


        static private int RestartService(string serviceName)
        {
            return WindowsServiceManager.RestartService(serviceName, false) ? 0 : -5;
        }

        /// <summary>
        /// Returns the file path of the assembly that holds this class.
        /// </summary>
        public static string GetAssemblyLocation() {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            return assembly.Location;
        }
    }
}
