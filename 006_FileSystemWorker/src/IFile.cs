/*
 * Contract for a file record whose bytes may be loaded lazily by LoadFileData, as reported by
 * IsFileDateLoaded.
 */
using System;

namespace FileSystemWorker {
	public interface IFile {
		string FileName { get; set; }
		Nullable<int> FileSize { get; set; }
		string FileExtension { get; set; }
		byte[] FileDataBytes { get; set; }
		string FileFullName { get; }
		bool IsFileDateLoaded { get; }
		void LoadFileData ();
	}

}
