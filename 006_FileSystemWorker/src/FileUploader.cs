/*
 * Reads a local file, picked in an open dialog or passed as a path, into an IFile, filling its
 * bytes, size, extension and name. The read is capped by MaxLengthFileToUpload, which defaults to
 * 100 MiB (104857600 bytes). UploadFile chooses between a variant that reports problems to the
 * user and one that reports nothing and lets exceptions propagate.
 */
using System;
using System.Windows;
using BaseLib;
using Microsoft.Win32;
using UIMessager.Services.Message;

namespace FileSystemWorker {
	public class FileUploader {
		public long MaxLengthFileToUpload { get; set; }

		IFile _File { get; set; }

		public FileUploader (IFile file, long maxLengthFileToUpload = 1024*1024*100) {
			_File = file;

			MaxLengthFileToUpload = maxLengthFileToUpload;
		}

		public string ShowDialogAndUploadSelectFile (string defaultFileExtension = null, string fileType = null) {
			var dlg = new OpenFileDialog();
			// The filter is set only when both arguments are given; otherwise the dialog keeps its
			// defaults.
			var flagNoExtensions = defaultFileExtension == null || fileType == null;

			if (!flagNoExtensions) {
				dlg.DefaultExt = defaultFileExtension;
				fileType = string.Format("{0} ", fileType);
				dlg.Filter = string.Format("{0}(*.{1})|*{1}", fileType, dlg.DefaultExt);
			}
			var result = dlg.ShowDialog();

			if (result == true) {
				if (UploadFile(dlg.FileName))
					return dlg.FileName;
			}
			return null;
		}

		public bool UploadFile (string filePath, bool flag1C = false) {
			if (flag1C)
				return UploadFileNoMsg (filePath);
			else
				return UploadFileMsg (filePath);
		}

		public bool UploadFileMsg (string filePath) {
			try {
				long size;
				var fileBytes = FileManager.ReadFileBytes(filePath, out size, MaxLengthFileToUpload);

				if (fileBytes != null) {
					_File.FileDataBytes = fileBytes;
					_File.FileSize = (int)size;
					_File.FileExtension = System.IO.Path.GetExtension(filePath);
					// An existing name is kept here, whereas UploadFileNoMsg always overwrites it.
					if (_File.FileName == null)
						_File.FileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
					return true;
				}
				// Null bytes with a size over the cap produce a notice giving the cap in MiB, e.g.
				// 104857600 / 1024 / 1024 = 100; any other null result returns false with no
				// message.
				if (size > MaxLengthFileToUpload)
					MsgInformation.Show(string.Format(Resources.Properties.Resources.mFileSizeTooLarge, MaxLengthFileToUpload / 1024 / 1024));
			}
			catch (UIMessager.Services.UserMsgManager.UserMsgException e) {
				e.Show();
			}
			catch (Exception e) {
				new UserMsg().Show(MsgError.Type.Common, e);
			}
			return false;
		}

		public bool UploadFileNoMsg (string filePath) {
			
			long size;
			var fileBytes = FileManager.ReadFileBytes(filePath, out size, MaxLengthFileToUpload);

			if (fileBytes != null) {
				_File.FileDataBytes = fileBytes;
				_File.FileSize = (int)size;
				_File.FileExtension = System.IO.Path.GetExtension(filePath);
				_File.FileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
				return true;
			}
			return false;
		}

	}
}
