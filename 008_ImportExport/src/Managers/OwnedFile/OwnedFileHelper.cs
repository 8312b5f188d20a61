/*
 * Answers, for an import step, whether it handles owner files, and which file type, text and
 * package entries belong to it, using the step-to-FileStepInfo maps in OwnedFileInitializer. Added
 * steps select entries from OwnerFilesToAdd and modified steps from OwnerFilesToModify. An entry
 * matches when its OwnerType equals the file type's integer value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.Export;
using DBServices.EI.Import;
using System.IO.Ports;
using ImportExport.SerializableEntities;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using DBServices;
using DBServices.UsualEntity;
using ImportExport.Managers.Converters.OwnedFile;
using ImportExport.Managers.Converters;
using ImportExport.Managers.Import;
using ImportExport.Managers.Initialization;

namespace ImportExport.Managers.OwnedFile
{
    /// <summary>
    /// Pairs a file type with the display text for the import step that processes it.
    /// </summary>
    public class FileStepInfo
    {
        public FileTypeVariants Type;
        public String Text;

        public FileStepInfo(FileTypeVariants type, String text)
        {
            Type = type;
            Text = text;
        }
    }

    public class OwnedFileHelper
    {
        public static bool IsOwnerFileAddedStep(ImportStepEnum step)
        {
            return OwnedFileInitializer.AddedStepToFileType.ContainsKey(step);
        }

        public static bool IsOwnerFileModifiedStep(ImportStepEnum step)
        {
            return OwnedFileInitializer.ModifiedStepToFileType.ContainsKey(step);
        }

        public static bool GetCount(ImportStepEnum step, SerializablePackage package, out int number)
        {
            // The added map is checked first, so a step present in both maps counts added files.
            if (IsOwnerFileAddedStep(step))
            {
                number = GetCountAdded(package, OwnedFileInitializer.AddedStepToFileType[step].Type);
                return true;
            }
            else if (IsOwnerFileModifiedStep(step))
            {
                number = GetCountModified(package, OwnedFileInitializer.ModifiedStepToFileType[step].Type);
                return true;
            }
            else
            {
                // Steps that are not file steps report zero and return false.
                number = 0;
                return false;
            }
        }

        private static int GetCountAdded(SerializablePackage package, FileTypeVariants type)
        {
            return package.OwnerFilesToAdd.Where(i => i.OwnerType == (Int32)type).Count();
        }

        private static int GetCountModified(SerializablePackage package, FileTypeVariants type)
        {
            return package.OwnerFilesToModify.Where(i => i.OwnerType == (Int32)type).Count();
        }

        public static String GetAddedText(ImportStepEnum step)
        {
            // Expects a step for which IsOwnerFileAddedStep is true; GetEditText likewise expects
            // a step for which IsOwnerFileModifiedStep is true.
            return OwnedFileInitializer.AddedStepToFileType[step].Text;
        }

        public static String GetEditText(ImportStepEnum step)
        {
            return OwnedFileInitializer.ModifiedStepToFileType[step].Text;
        }

        public static List<SerializableOwnerFile> GetListAdded(SerializablePackage package, FileTypeVariants type)
        {
            // Filters the same way as GetCountAdded, so the list's length equals that count;
            // entries come back ordered by IdOuter.
            return package.OwnerFilesToAdd.Where(i => i.OwnerType == (Int32)type).OrderBy(i => i.IdOuter).ToList();
        }

        public static List<SerializableOwnerFile> GetListModified(SerializablePackage package, FileTypeVariants type)
        {
            return package.OwnerFilesToModify.Where(i => i.OwnerType == (Int32)type).OrderBy(i => i.IdOuter).ToList();
        }
    }
}
