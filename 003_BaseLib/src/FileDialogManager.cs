using Microsoft.Win32;
using System.Windows.Forms;

namespace BaseLib
{
    // Microsoft.Win32
    public static class FileDialogManager
    {
        /// <summary>
        /// Выбор файла для открытия
        /// </summary>
        /// <param name="defaultFileExtension"></param>
        /// <param name="defaultFileName"></param>
        /// <param name="fileType"> «Проекты(*.pcd)|*.pcd» fileType = "Проекты"</param>
        public static string ChooseFileForOpening(string defaultFileExtension, string defaultFileName = null, string fileType = null)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            dlg.FileName = defaultFileName;
            dlg.DefaultExt = defaultFileExtension;
            // The trailing space separates the label from the pattern and is left out when no type
            // is given.
            if (fileType != null) fileType = string.Format("{0} ", fileType);
            // defaultFileExtension is given without a dot. With fileType "Projects" and "pcd" the
            // filter becomes "Projects (*.pcd)|*pcd"; with no fileType the label is just
            // "(*.pcd)".
            dlg.Filter = string.Format("{0}(*.{1})|*{1}", fileType, dlg.DefaultExt);

            bool? result = dlg.ShowDialog();
            // ShowDialog returns bool?, so both cancel (false) and no result (null) give null.
            if (result == true)
                return dlg.FileName;
            else
                return null;
        }

        /// <summary>
        /// Выбор файла для сохранения
        /// </summary>
        /// <param name="defaultFileExtension"></param>
        /// <param name="defaultFileName"></param>
        /// <param name="fileType"> «Проекты(*.pcd)|*.pcd» fileType = "Проекты" (например)</param>
        public static string ChooseFileForSaving(string defaultFileExtension, string defaultFileName = null, string fileType = null)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = defaultFileName; // Default file name
            dlg.DefaultExt = defaultFileExtension; // Default file extension
            if (fileType != null) fileType = string.Format("{0} ", fileType);
            // Builds the same filter as ChooseFileForOpening.
            dlg.Filter = string.Format("{0}(*.{1})|*{1}", fileType, dlg.DefaultExt);

            // Show save file dialog box
            bool? result = dlg.ShowDialog();
            if (result == true)
                return dlg.FileName;
            else
                return null;
        }

        /// <summary>
        /// Выбор папки
        /// </summary>
        /// <param name="defaultFolderPath">Папка, которая будет показана по умолчанию</param>
        /// <param name="showNewFolderButton">True если необходима кнопка создания новой папки</param>
        public static string ChooseDirectory(string defaultFolderPath, bool showNewFolderButton, string description = null)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            // With no starting folder, the dialog keeps its own default selection.
            if (defaultFolderPath != null)
                folderBrowserDialog.SelectedPath = defaultFolderPath;

            folderBrowserDialog.ShowNewFolderButton = showNewFolderButton;
            folderBrowserDialog.Description = description;

            DialogResult result = folderBrowserDialog.ShowDialog();


            // Anything but OK, including Cancel, returns null.
            if (result == DialogResult.OK)
            {
                string path = folderBrowserDialog.SelectedPath;
                return path;
            }
            else return null;
        }
    }

  
}
