/*
 * Gives the user an IFile's bytes either as a temporary file that is opened at once or as a copy
 * saved to a chosen path. Both paths first load the data if needed and stop with a notice when
 * FileDataBytes is still null. A UserMsgException shows itself, and other exceptions go through
 * UserMsg.
 */
using System;
using BaseLib;
using UIMessager.Services.Message;

namespace FileSystemWorker {
	public class FileDownloader {

		IFile _File { get; set; }

		public FileDownloader (IFile file) {
			_File = file;
		}

		public void OpenFile () {
			try {

				// Loads lazily; a load can still leave FileDataBytes null, hence the check below.
				if (!_File.IsFileDateLoaded)
					_File.LoadFileData();

				if (_File.FileDataBytes == null) {
					MsgInformation.Show(Resources.Properties.Resources.mFileNotLoaded);
					return;
				}
				var tempFilePath = TEMP_MARINER.CreateTmpFile(_File.FileFullName, _File.FileDataBytes, "FilesFromDB");
				FileManager.OpenTMPFile(tempFilePath);
			}
			catch (UIMessager.Services.UserMsgManager.UserMsgException e) {
				e.Show ();
			}
			catch (Exception e) {
				new UserMsg().Show(MsgError.Type.FileSystem, e);
			}
		}

		public void DownloadFile () {
			var filePath = FileDialogManager.ChooseFileForSaving(_File.FileExtension, _File.FileName);
			if (string.IsNullOrEmpty(filePath))
				return;
			// The success notice appears only when the copy returned true, since failures were
			// already reported inside it.
			if (createAndsaveCopyOfFile(filePath))
				MsgInformation.Show(string.Format(Resources.Properties.Resources.mFileDownloadOk, filePath));
		}

		private bool createAndsaveCopyOfFile (string path) {
			try {
				if (!_File.IsFileDateLoaded)
					_File.LoadFileData();

				if (_File.FileDataBytes == null) {
					MsgInformation.Show(Resources.Properties.Resources.mFileNotLoaded);
					return false;
				}
				FileManager.CreateFile(path, _File.FileDataBytes);
				return true;
			}
			catch (UIMessager.Services.UserMsgManager.UserMsgException e) {
				e.Show ();
			}
			catch (Exception e) {
				new UserMsg().Show(MsgError.Type.Common, e);
			}
			return false;
		}


	}
}
